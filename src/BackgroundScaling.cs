/*
 * Sets this object's sprite from the backgrounds list, using the index that a RandomBgScript in
 * the scene picked.
 */
using UnityEngine;
using System.Collections.Generic;

public class BackgroundScaling : MonoBehaviour {
	public GameObject background;

	public List<Sprite> backgrounds;


	// Use this for initialization
	void Start () {

		// This reads randomIndex after RandomBgScript's Start has set it; before that, the default
		// of 0 is used.
		GetComponent <SpriteRenderer> ().sprite=backgrounds[FindObjectOfType <RandomBgScript>().randomIndex];


	}
}
