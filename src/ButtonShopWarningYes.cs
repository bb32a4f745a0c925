/*
 * Clicking broadcasts "CloseWarning" to dismiss the shop warning.
 */
using UnityEngine;

public class ButtonShopWarningYes : MonoBehaviour {

	void OnClick()
    {
        Messenger.Broadcast("CloseWarning");
    }
}
