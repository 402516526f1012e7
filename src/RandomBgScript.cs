using UnityEngine;

public class RandomBgScript : MonoBehaviour {
	public int randomIndex;
	// Use this for initialization
	void Start () {
		// The integer overload excludes the maximum, so the index is 0 to 7.
		randomIndex =Random.Range (0, 8);
	}
	
	// Update is called once per frame
	void Update () {

	}
}
