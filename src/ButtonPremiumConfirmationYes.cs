/*
 * Confirms the item shown in the premium confirmation dialog, reading the item number the dialog
 * stored when it opened.
 */
using UnityEngine;

public class ButtonPremiumConfirmationYes : MonoBehaviour {
	
	public GameObject confirmationRoot;	
	public int transactionNum;
	public GameObject notificationDiamond;
	
	void OnClick () {
		transactionNum = confirmationRoot.GetComponent<PremiumConfirmationController>().transactionNum;
		// Numbers below 8 show a waiting notice and start a store purchase, with item 7 bought as
		// purchase index 8; higher numbers show notificationDiamond when cash truncates to 0,
		// otherwise broadcast ConvertDiamond.
		if (transactionNum < 8) {
			Debug.Log("transactionNum = " + transactionNum);
			Messenger.Broadcast("ShowWaitingForTransaction");
			if (transactionNum == 7) {
				UnibillController.Instance.PurchaseItem(8);
			} else {
				UnibillController.Instance.PurchaseItem(transactionNum);
			}
		} else {
			if ((int)GameData.Instance.cash == 0) {
				notificationDiamond.SetActive(true);
			} else {
				Debug.Log("Bla2");
				Messenger.Broadcast("ConvertDiamond");
			}
		}
		// The dialog closes in every branch, including right after a purchase starts.
		Messenger.Broadcast("CloseConfirmation");
	}
}
