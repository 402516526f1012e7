using UnityEngine;

public class PlayerSelectionGamePlay : MonoBehaviour {
	public GameObject[] players;
	// Use this for initialization
	void Start () {

		// Stored "char" counts from 1, so the value must be set before this scene loads.
		players [PlayerPrefs.GetInt ("char") - 1].SetActive (true);



	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
