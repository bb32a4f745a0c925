/*
 * Clicking broadcasts "HideStarDiamondNotification" so its listeners close that notification.
 */
using UnityEngine;

public class ButtonStarDiamondOkay : MonoBehaviour 
{
    void OnClick()
    {
        Messenger.Broadcast("HideStarDiamondNotification");
    }
}
