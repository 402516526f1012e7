/*
 * Lets the player pick one of three characters and saves the choice in PlayerPrefs "char" as 1, 2
 * or 3. "char2" and "char3" mark bought characters, and "BestScore2" works as a spendable points
 * balance. Each handler saves the choice, buys the character on its first pick if the player can
 * afford it, then repaints the buttons: selectionSprite[1] marks the chosen one and
 * selectionSprite[0] the others.
 */
using UnityEngine;
using UnityEngine.UI;

public class CharacterSelection : MonoBehaviour {

	[SerializeField]
	private Button[] selectionBtn;

	[SerializeField]
	private Sprite[] selectionSprite;
	public Text pointsText;
	// Use this for initialization
	void Start ()
	{
      
		// Every time the scene starts, the choice is reset to character 1 and its button is
		// highlighted.
		PlayerPrefs.SetInt ("char",1);
		selectionBtn [0].GetComponent<Image> ().sprite = selectionSprite [1];

		// A button becomes clickable once it is owned or once the balance covers its price (500
		// here, 750 below); only owned ones get the unselected sprite.
		if (PlayerPrefs.GetInt ("char2")>=1||(PlayerPrefs.GetInt ("BestScore2", 0)>=500)) {
		
			selectionBtn [1].GetComponent<Button> ().interactable = true;
			if (PlayerPrefs.GetInt ("char2") >=1) {
				selectionBtn [1].GetComponent<Image> ().sprite = selectionSprite [0];
			}

           
		}
			if (PlayerPrefs.GetInt ("char3")>=1||(PlayerPrefs.GetInt ("BestScore2", 0)>=750)) {
			
			selectionBtn [2].GetComponent<Button> ().interactable = true;
				if (PlayerPrefs.GetInt ("char3") >=1) {
					selectionBtn [2].GetComponent<Image> ().sprite = selectionSprite [0];
				}
		}

	}

    private void Update()
    {
        // Refreshed every frame so that a purchase shows the new balance at once.
        pointsText.text = "Points :  " + PlayerPrefs.GetInt("BestScore2");
    }

    public void SelectionBtnFunc ()
	{

        PlayerPrefs.SetInt ("char", 1);

        selectionBtn [0].GetComponent<Image> ().sprite = selectionSprite [1];
		if (PlayerPrefs.GetInt ("char2", 0) >= 1) {
			selectionBtn [1].GetComponent<Image> ().sprite = selectionSprite [0];
		}
		if (PlayerPrefs.GetInt ("char3", 0) >= 1) {
			selectionBtn [2].GetComponent<Image> ().sprite = selectionSprite [0];
		}
	}
	public void SelectionBtnFunc2 ()
	{
		PlayerPrefs.SetInt ("char", 2);

		// The first pick with enough points buys the character: a balance of 620 becomes 120, and
		// "BestScore" also drops by 500.
		if (PlayerPrefs.GetInt ("BestScore2") >= 500 && PlayerPrefs.GetInt ("char2") == 0) {
			PlayerPrefs.SetInt ("char2", 1);
			int score2 = PlayerPrefs.GetInt("BestScore2")-500;
			int scoreFinal = PlayerPrefs.GetInt("BestScore")-500;
            PlayerPrefs.SetInt("BestScore2", score2);
			PlayerPrefs.SetInt("BestScore", scoreFinal);
		}

		selectionBtn [0].GetComponent<Image> ().sprite = selectionSprite [0];
		if (PlayerPrefs.GetInt ("char2", 0) >= 1) {
			selectionBtn [1].GetComponent<Image> ().sprite = selectionSprite [1];
		}
		if (PlayerPrefs.GetInt ("char3", 0) >= 1) {
			selectionBtn [2].GetComponent<Image> ().sprite = selectionSprite [0];
		}
	
	}

	public void SelectionBtnFunc3 ()
	{
		PlayerPrefs.SetInt ("char", 3);
		int score3;
		int scoreFinal;
		// Same purchase rule at a price of 750; later calls skip it because "char3" is no longer
		// 0.
		if (PlayerPrefs.GetInt ("BestScore2") >= 750 && PlayerPrefs.GetInt ("char3") == 0) {
			PlayerPrefs.SetInt ("char3", 1);
			score3 = PlayerPrefs.GetInt("BestScore2")-750;
			scoreFinal = PlayerPrefs.GetInt("BestScore")-750;
			PlayerPrefs.SetInt("BestScore2",score3);
			PlayerPrefs.SetInt("BestScore", scoreFinal);
		}
		selectionBtn [0].GetComponent<Image> ().sprite = selectionSprite [0];
		if (PlayerPrefs.GetInt ("char2", 0) >= 1) {
			selectionBtn [1].GetComponent<Image> ().sprite = selectionSprite [0];
		}
		if (PlayerPrefs.GetInt ("char3", 0) >= 1) {
			selectionBtn [2].GetComponent<Image> ().sprite = selectionSprite [1];
		}
	
	}

    public void Next()
    {
        Application.LoadLevel(Application.loadedLevel + 1);
    }
}
