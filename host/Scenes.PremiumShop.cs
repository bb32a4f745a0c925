// The premium shop: the item buttons, the confirmation dialog with its Yes and No, and the notices.
using UnityEngine;

public static partial class Scenes
{
	static void PremiumShop()
	{
		MainCamera();
		PremiumShopController root = Obj("PremiumShopController").AddComponent<PremiumShopController>();
		root.notifWaiting = Sprite("NotifWaiting", null, "notif_waiting");
		root.notifSuccess = Sprite("NotifSuccess", null, "notif_success");
		root.notifFailed = Sprite("NotifFailed", null, "notif_failed");
		root.notifNotEnoughDiamonds = Sprite("NotifNotEnoughDiamonds", null, "notif_not_enough_diamonds");
		// Success, failure and not-enough-diamonds each get an Okay button, named ButtonInAppOkay1
		// to ButtonInAppOkay3 in that order. The waiting notice gets none.
		GameObject[] okay = { root.notifSuccess, root.notifFailed, root.notifNotEnoughDiamonds };
		for (int i = 0; i < okay.Length; i++) Sprite("ButtonInAppOkay" + (i + 1), okay[i], "button_okay").AddComponent<ButtonInAppOkay>();
		for (int i = 1; i <= 8; i++)
		{
			// Eight item buttons with itemNum from 1 to 8. They are plain objects with a name
			// label and no art.
			PremiumSelectionButton button = Obj("PremiumSelectionButton" + i).AddComponent<PremiumSelectionButton>();
			button.itemNum = i;
			button.nameLabel = Label("NameLabel", button.gameObject);
		}

		PremiumConfirmationController confirmation = Obj("PremiumConfirmationController").AddComponent<PremiumConfirmationController>();
		confirmation.root = root.gameObject;
		confirmation.premiumComfirmationObject = Obj("PremiumConfirmation");
		confirmation.spriteIcon = Sprite("SpriteIcon", confirmation.premiumComfirmationObject);
		confirmation.premiumDescText = Label("PremiumDescText", confirmation.premiumComfirmationObject);
		confirmation.yourDiamonds = Label("YourDiamonds", confirmation.premiumComfirmationObject);
		confirmation.blocker = Obj("Blocker");
		// The not-enough-diamonds notice is one object held by three references: the shop
		// controller, the confirmation controller and the Yes button.
		confirmation.notifNotEnoughDiamonds = root.notifNotEnoughDiamonds;
		ButtonPremiumConfirmationYes yes = Sprite("ButtonPremiumConfirmationYes", confirmation.premiumComfirmationObject, "button_yes").AddComponent<ButtonPremiumConfirmationYes>();
		// Yes keeps the confirmation controller's object as its root.
		yes.confirmationRoot = confirmation.gameObject;
		yes.notificationDiamond = root.notifNotEnoughDiamonds;
		confirmation.buttonYes = yes.gameObject;
		Sprite("ButtonPremiumConfirmationNo", confirmation.premiumComfirmationObject, "button_no").AddComponent<ButtonPremiumConfirmationNo>();
	}
}
