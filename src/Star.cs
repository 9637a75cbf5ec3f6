/*
 * Shows or hides the filled star object, and the empty star object is left as it is.
 */
using System;
using UnityEngine;

public class Star : MonoBehaviour {

	[Header("Object references")]
	[SerializeField] GameObject emptyStar;
	[SerializeField] GameObject fillStar;

	public void Fill(){
		fillStar.SetActive (true);
	}

	public void Empty(){
		fillStar.SetActive (false);
	}
}
