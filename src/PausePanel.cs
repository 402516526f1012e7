/*
 * Button handlers for the pause panel. Each one first restores Time.timeScale to 1. Home and Retry
 * also clear the GameManager's score, savedScore and game-over flag before loading a scene.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class PausePanel : MonoBehaviour
{


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    public void Home()
    {
        Time.timeScale = 1;
        Singleton<GameManager>.GetInstance().isPaused = false;
        Singleton<GameManager>.GetInstance().score = 0;
        Singleton<GameManager>.GetInstance().savedScore = 0;
        Singleton<GameManager>.GetInstance().isGameOver = false;
        Application.LoadLevel("Title");
    }
    public void Resume()
    {
        Time.timeScale = 1;
		Singleton<GameManager>.GetInstance().isPaused = false;
		// Invoke runs on scaled time, so it would never fire at a timeScale of 0. Setting
		// timeScale to 1 first lets isGrowable turn true 0.2 seconds later.
		Invoke ("enableGrow", 0.2f);
		this.gameObject.SetActive (false);
	}
	public void Retry()
	{
		Time.timeScale = 1;
		Singleton<GameManager>.GetInstance().isPaused = false;
		Singleton<GameManager>.GetInstance().score = 0;
		Singleton<GameManager>.GetInstance().savedScore = 0;
		Singleton<GameManager>.GetInstance().isGameOver = false;
		// This reloads the current scene to start over.
		Application.LoadLevel(Application.loadedLevel);
	}

	void enableGrow()
	{
		Singleton<GameManager>.GetInstance().isGrowable = true;
	}
	
}
