/*
 * On click, broadcasts CloseConfirmation, which hides the premium confirmation dialog and its
 * blocker.
 */
using UnityEngine;

public class ButtonPremiumConfirmationNo : MonoBehaviour {
	
	
	void OnClick () {
		Messenger.Broadcast("CloseConfirmation");
	}
}
