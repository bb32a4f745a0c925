/*
 * A press broadcasts SwitchAllowMovement and PauseGame unless time is already stopped; release
 * starts a coroutine that sends SwitchAllowMovement again after 0.1 seconds.
 */
using UnityEngine;
using System.Collections;

public class ButtonGamePlayPause : MonoBehaviour {
	
	public GameObject pauseScreen;
	public PlayerController _player;

	IEnumerator HardAllow(float delay) {
		Debug.Log ("Allow Movement");
		yield return new WaitForSeconds(delay);
		Messenger.Broadcast("SwitchAllowMovement",true);
	}
	
	public void PauseButtonClicked() {
		// A timeScale of zero is taken as already paused, so a repeat press does nothing.
		if(Time.timeScale == 0.0f) {
			return;
		}
		Messenger.Broadcast("SwitchAllowMovement",true);
		Messenger.Broadcast("PauseGame",true);
	}
	
	public void PauseButtonRelease() {
		StartCoroutine("HardAllow",0.1f);
	}
}
