/*
 * Clicking broadcasts ResumeGame to its listeners.
 */
using UnityEngine;

public class ButtonGamePlayResume : MonoBehaviour {
	
	public GameObject pauseScreen;

	void OnClick () {
		Messenger.Broadcast("ResumeGame");
	}
}
