/*
 * Waits four seconds on the splash scene. On first run it then shows the consent panel; otherwise
 * it loads the next scene in build order. Continue stores splash as 1, so later launches skip the
 * panel.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class Splash : MonoBehaviour {
    public GameObject gdpr;
    IEnumerator Start()
    {
        yield return new WaitForSeconds(4);

        // A splash value of 0, which is the default before Continue is ever clicked, marks the
        // first run.
        if (PlayerPrefs.GetInt("splash") == 0)
        {
            gdpr.SetActive(true);

        }
        else
        {
            Application.LoadLevel(Application.loadedLevel + 1);

        }
        
    }

	// Update is called once per frame
	void Update () {
	
	}

    public void Read()
    {
        Application.OpenURL("https://privacy.example/home");
    }
    public void Continue()
    {
        PlayerPrefs.SetInt("splash", 1);
        Application.LoadLevel(Application.loadedLevel + 1);
    }
    public void Quit()
    {
        Application.Quit();
    }
}
