/*
 * Resets time scale at start and plays main-menu music while enabled.
 */
using UnityEngine;

public class SplashScreenController : MonoBehaviour {

	void Start () {
		Time.timeScale = 1;
	}

	void OnEnable () {
		AudioController.Play("Music_MainMenu");
	}

	void OnDisable () {
		AudioController.Stop("Music_MainMenu");
	}
}
