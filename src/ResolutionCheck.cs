/*
 * Picks the tk2d asset platform at startup: screens 1000 pixels tall or more use "2x", smaller
 * ones "1x".
 */
using UnityEngine;

public class ResolutionCheck : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		if(Screen.height>=1000f)
		{
			tk2dSystem.CurrentPlatform = "2x";
		}
		else
		{
			tk2dSystem.CurrentPlatform = "1x";
		}
		Debug.Log ("Check Resolution: " + tk2dSystem.CurrentPlatform);

	}
}
