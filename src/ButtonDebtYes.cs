/*
 * On click, broadcasts CloseDebt, the message that hides the debt panel.
 */
using UnityEngine;

public class ButtonDebtYes : MonoBehaviour {
	
	void OnClick () {
		Messenger.Broadcast("CloseDebt");
	}
}
