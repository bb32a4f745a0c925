/*
 * Clicking broadcasts "CloseConfirmation", which hides the shop confirmation panel.
 */
using UnityEngine;

public class ButtonShopConfirmationNo : MonoBehaviour {

	
	void OnClick()
    {
        Messenger.Broadcast("CloseConfirmation");
    }
}
