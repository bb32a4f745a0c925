/*
 * On click, broadcasts HideInAppNotification to any listeners registered for that message.
 */
using UnityEngine;

public class ButtonInAppOkay : MonoBehaviour {

	void OnClick () {
		Messenger.Broadcast("HideInAppNotification");
	}
}
