/*
 * Controls a rate prompt whose state lives in PlayerPrefs. Once Rate_Click sets rate_pref to 1,
 * the prompt stays hidden for good.
 */
using UnityEngine;

public class RateScript : MonoBehaviour {
	public bool is_to_be_rated=true;
	// Use this for initialization
	void Start () {

	
	}

	public bool IS_TO_BE_RATED_YET()
	{
		if (PlayerPrefs.GetInt ("rate_pref") == 1) {
			return false;
		} else {
			return true;
		}
	}

	public void Rate_Click()
	{
		PlayerPrefs.SetInt ("rate_pref", 1);
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.stick.man.hero");
	}
	public void Later_Click()
	{
		this.gameObject.SetActive (false);
	}


	public void ShowRateDialog()
	{
		if (this.IS_TO_BE_RATED_YET ()) {
			// This counts calls only while the game is unrated. Counts 1 and 2 keep the panel
			// hidden; from 3 on, it appears each time.
			PlayerPrefs.SetInt ("my_counter", (PlayerPrefs.GetInt ("my_counter") + 1));
			if (PlayerPrefs.GetInt ("my_counter") >= 3) {
				this.gameObject.SetActive (true);
			} else {
				this.gameObject.SetActive (false);
			}
		} else {
			this.gameObject.SetActive (false);
		}
	}

}
