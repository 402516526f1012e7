/*
 * Offers a single continue after game over: resuming resets the player, hides the panel and clears
 * the game-over flag, and Update then hides the continue button for good.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class Continue : MonoBehaviour {
	[SerializeField]
	private GameObject player;

	[SerializeField]
	private GameObject gameOverPanel;

	bool canContinue = true;

	public GameObject ContinueBtn;

    void OnEnable()
    {    
        // Asks for a rating each time this component is enabled.
        FindObjectOfType<RateScript>().ShowRateDialog();
    
    }

    void Start () {

	}
	
	// Update is called once per frame
	void Update () {

        if (canContinue)
        {
          ContinueBtn.SetActive(true);  
        }
        else
        {
            ContinueBtn.SetActive(false);
        }

	}


	public void ContinueFunc()
	{
       
        FindObjectOfType<PlayerController>().ResetAtOnce();
		canContinue = false;

		gameOverPanel.SetActive (false);
		FindObjectOfType<GameManager> ().isGameOver = false;

		FindObjectOfType<GameManager> ().isGrowable = true;

	}
}
