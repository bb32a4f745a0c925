/*
 * Broadcasts "HideSocialNotification" on click, and also in any frame where Escape is pressed.
 */
using UnityEngine;

public class ButtonSocialOkay : MonoBehaviour 
{
	void OnClick()
	{
        Messenger.Broadcast("HideSocialNotification");
	}

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Messenger.Broadcast("HideSocialNotification");
        }
    }
}
