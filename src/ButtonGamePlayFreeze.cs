/*
 * Clicking broadcasts GlobalSlow with the values 50 and 1 to its listeners.
 */
using UnityEngine;

public class ButtonGamePlayFreeze : MonoBehaviour {
	
	void OnClick() {
		Messenger.Broadcast("GlobalSlow", 50.0f, 1.0f);
	}
}
