// The shop, as the loadout before a stage and as its own scene: the tabs and their lists of
// entries, the balance, the confirmation, warning and unlock-now dialogs.
using UnityEngine;

public static partial class Scenes
{
	// Item 1 to 19: 0 weapon, 1 upgrade, 2 one-time diamond item, 3 cat item; and the tab it is in
	// (weapons, perks, power-ups, cats), as ShopSelectionController's analytics and list order group them.
	static readonly int[] shopItemType = { 0, 0, 0, 0, 1, 1, 1, 1, 1, 1, 1, 2, 2, 1, 2, 2, 3, 3, 2 };
	static readonly int[] shopItemTab = { 0, 0, 0, 0, 1, 1, 1, 1, 2, 2, 2, 1, 1, 2, 1, 1, 3, 3, 3 };
	static readonly int[] shopItemSlots = { 4, 3, 1, 4 };

	// The loadout is the shop before a stage, with the button that starts it.
	static void Loadout()
	{
		Shop();
		LoadLevelButton("RBRLoading");
	}

	static void Shop()
	{
		GameObject scrollViewCamera = Obj("scrollViewCamera");
		ShopSelectionController shop = Obj("ShopSelectionController", null, "listSelection").AddComponent<ShopSelectionController>();
		shop.scrollViewCamera = scrollViewCamera;
		shop.yourGold = Label("YourGold");
		shop.yourCash = Label("YourCash");
		shop.totalItem = shopItemType.Length + 1;
		shop.ListContent = new GameObject[4];
		shop.ListButton = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			shop.ListContent[i] = Obj("ListContent" + (i + 1), shop.gameObject);
			shop.ListButton[i] = Sprite("TabButton" + (i + 1));
			shop.ListButton[i].AddComponent<TabButton>().queueItem = i + 1;
		}
		for (int n = 1; n <= shopItemType.Length; n++) ShopEntry(shop.ListContent[shopItemTab[n - 1]], n, shopItemType[n - 1]);

		ShopWarningController warning = Obj("ShopWarningController").AddComponent<ShopWarningController>();
		warning.ViewShopWarning = Obj("ViewShopWarning", warning.gameObject);
		warning.warningLabel = Label("WarningLabel", warning.ViewShopWarning);
		warning.warningPhoto1 = Sprite("WarningPhoto1", warning.ViewShopWarning, "warning_owned");
		warning.warningPhoto2 = Sprite("WarningPhoto2", warning.ViewShopWarning, "warning_locked");
		Sprite("ButtonShopWarningYes", warning.ViewShopWarning, "button_yes").AddComponent<ButtonShopWarningYes>();
		// Unlock now belongs to the "not available yet" warning: it hides with that photo when an owned level opens the warning.
		GameObject unlockNow = Obj("UnlockNow", warning.warningPhoto2);
		unlockNow.AddComponent<BoxCollider>();
		UnlockNowButton unlock = unlockNow.AddComponent<UnlockNowButton>();
		unlock.amount = Label("Amount", unlockNow).GetComponent<tk2dTextMesh>();
		unlock.PromptShop = Sprite("PromptShop", warning.ViewShopWarning, "prompt_premium_shop");
		unlock.PromptShop.SetActive(false);
		unlock.PromptShop.AddComponent<LoadLevelOnClick>().levelName = "RBRPremiumShop";

		ShopConfirmationController confirmation = Obj("ShopConfirmationController").AddComponent<ShopConfirmationController>();
		confirmation.root = shop.gameObject;
		confirmation.shopWarningObject = warning.ViewShopWarning;
		GameObject dialog = confirmation.shopConfimationObject = Obj("ShopConfirmation", confirmation.gameObject);
		confirmation.spriteWeapon = Sprite("SpriteWeapon", dialog);
		confirmation.spriteUpgrade = Sprite("SpriteUpgrade", dialog);
		confirmation.spriteLevel = Sprite("SpriteLevel", dialog);
		confirmation.labelPrice = Label("LabelPrice", dialog);
		confirmation.labelYour = Label("LabelYour", dialog);
		confirmation.currency1 = Sprite("Currency1", dialog);
		confirmation.currency2 = Sprite("Currency2", dialog);
		confirmation.buttonPrem = Sprite("ButtonPrem", dialog, "button_premium");
		confirmation.buttonPrem.AddComponent<LoadLevelOnClick>().levelName = "RBRPremiumShop";
		confirmation.labelPremium = Label("LabelPremium", dialog);
		ButtonShopConfirmationYes yes = Sprite("ButtonShopConfirmationYes", dialog, "button_yes").AddComponent<ButtonShopConfirmationYes>();
		yes.PromptUpgrade = Sprite("PromptUpgrade", dialog, "prompt_upgrade");
		yes.PromptUpgrade.SetActive(false);
		confirmation.buttonYes = yes.gameObject;
		Sprite("ButtonShopConfirmationNo", dialog, "button_no").AddComponent<ButtonShopConfirmationNo>();
	}

	// One list entry: its frame, icon, level and name, and, expanded, the description and a
	// purchase button a level, each with its icon, padlock and shine.
	static void ShopEntry(GameObject list, int itemNum, int itemType)
	{
		ShopSelectionButton entry = Obj("listSelection" + itemNum, list).AddComponent<ShopSelectionButton>();
		entry.gameObject.AddComponent<BoxCollider>();
		entry.itemNum = itemNum;
		entry.itemType = itemType;
		entry.spriteShopFrame = Sprite("ShopFrame", entry.gameObject);
		entry.spriteShopShine = Sprite("ShopShine", entry.gameObject, "shop_shine");
		entry.expanded = Obj("Expanded", entry.gameObject);
		entry.labelDesc = Label("Desc", entry.expanded);
		GameObject[] views = { entry.gameObject, entry.expanded };
		entry.currentLevelsIcon = new GameObject[2];
		entry.currentLevelsLevel = new GameObject[2];
		entry.labelNames = new GameObject[2];
		for (int i = 0; i < 2; i++)
		{
			entry.currentLevelsIcon[i] = Sprite("Icon", views[i]);
			entry.currentLevelsLevel[i] = Sprite("Level", views[i]);
			entry.labelNames[i] = Label("Name", views[i]);
		}
		int slots = shopItemSlots[itemType];
		entry.buttonsPurchase = new GameObject[slots];
		entry.spritesIcon = new GameObject[slots];
		entry.spritesPadlock = new GameObject[slots];
		entry.spritesShine = new GameObject[slots];
		for (int i = 0; i < slots; i++)
		{
			GameObject button = entry.buttonsPurchase[i] = Obj("ButtonPurchase" + (i + 1), entry.expanded);
			button.AddComponent<ButtonPurchase>().level = i + 1;
			button.AddComponent<AnimateScale>();
			entry.spritesIcon[i] = Sprite("Icon", button);
			entry.spritesPadlock[i] = Sprite("Padlock", button, "icon_lock");
			GameObject shine = entry.spritesShine[i] = Obj("Shine", button);
			shine.AddComponent<MeshRenderer>();
			shine.AddComponent<tk2dAnimatedSprite>().SetSprite("shine");
		}
	}
}
