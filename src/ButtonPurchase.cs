/*
 * Handles a purchase button. If the padlock for this button's level is hidden, it asks
 * ShopSelectionButton to open the confirmation; otherwise it opens the warning.
 */
using UnityEngine;

public class ButtonPurchase : MonoBehaviour {

	public GameObject selection;
	public int level;

	void OnClick()
    {
        Debug.Log("OnClick ButtonPurchase");
        // Padlocks are indexed from zero, so level 1 checks padlock 0.
        if (!selection.GetComponent<ShopSelectionButton>().spritesPadlock[level-1].activeInHierarchy)
        {
            selection.GetComponent<ShopSelectionButton>().OpenConfirmation(level);
            Debug.Log("OnClick ButtonPurchase = True");
        }
        else
        {
            selection.GetComponent<ShopSelectionButton>().OpenWarning(level);
            Debug.Log("OnClick ButtonPurchase = False");
        }

    }
}
