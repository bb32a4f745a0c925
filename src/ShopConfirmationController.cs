/*
 * Fills in and shows the shop's purchase confirmation panel when "OpenConfirmation" is broadcast
 * with an item number, level and type, and hides it on "CloseConfirmation". For each type and
 * level, it picks the item picture and level frame by a built sprite name and chooses coin or
 * diamond icons. It reads the price and the player's gold or cash from the ShopSelectionController
 * on root. When the balance is below the price, the balance turns red and the premium button and a
 * localized hint replace Yes; otherwise the balance is green and Yes shows. Escape closes the open
 * panel or leaves the shop.
 */
using UnityEngine;

public class ShopConfirmationController : MonoBehaviour {

    /// <summary>
    /// This object holds the ShopSelectionController whose price tables, playerGold and playerCash
    /// every priced branch reads; the component is looked up again on each use.
    /// </summary>
    public GameObject root;

    public GameObject spriteWeapon;
    public GameObject spriteUpgrade;
    public GameObject spriteLevel;
    public GameObject labelPrice;
    public GameObject labelYour;

    public GameObject currency1;
    public GameObject currency2;

	/// <summary>
	/// After each priced branch, exactly one of buttonYes and buttonPrem is active, chosen by
	/// whether the shown balance covers the price.
	/// </summary>
	public GameObject buttonYes;
	public GameObject buttonPrem;
    public GameObject labelPremium;

    public tk2dSpriteCollectionData spriteCollectionWeapon;
    public tk2dSpriteCollectionData spriteCollectionUpgrade;
    public tk2dSpriteCollectionData spriteCollectionLevel;
    public tk2dSpriteCollectionData spriteCollectionCurrency1;
    public tk2dSpriteCollectionData spriteCollectionCurrency2;
    
	/// <summary>
	/// These are copies of the last OpenConfirmation arguments; inside this class they are written
	/// in OnOpenConfirmation and not read.
	/// </summary>
	public int itemNum;
	public int itemLevel;
	public int itemType;

    /// <summary>
    /// Only shopConfimationObject is shown or hidden here; shopWarningObject is only checked by the
    /// Escape handling.
    /// </summary>
    public GameObject shopConfimationObject;
    public GameObject shopWarningObject;

    /// <summary>
    /// Keeps the panel hidden until the first OpenConfirmation broadcast arrives.
    /// </summary>
    void Start()
    {
        shopConfimationObject.SetActive(false);
    }
    
    /// <summary>
    /// Subscribing follows the enabled state, so a disabled controller ignores both messages and
    /// leaves no handler registered once disabled or destroyed.
    /// </summary>
    void OnEnable()
    {
        Messenger.AddListener<int, int, int>("OpenConfirmation", OnOpenConfirmation);
        Messenger.AddListener("CloseConfirmation", OnCloseConfirmation);
    }

    void OnDisable()
    {
        Messenger.RemoveListener<int, int, int>("OpenConfirmation", OnOpenConfirmation);
        Messenger.RemoveListener("CloseConfirmation", OnCloseConfirmation);
    }

    void Update()
    {
        // Escape backs out one layer per press. An open confirmation closes first, then an open
        // warning; only with neither open does it load the scene stored in
        // GameData.Instance.previousScene.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (shopConfimationObject.activeSelf)
            {
                Messenger.Broadcast("CloseConfirmation");
            }
            else if (shopWarningObject.activeSelf)
            {
                Messenger.Broadcast("CloseWarning");
            }
            else
            {
                Application.LoadLevel(GameData.Instance.previousScene);
            }
        }
    }

    /// <summary>
    /// Every call sets the panel up again, so each branch has to set all the sprites, labels,
    /// colors and buttons it shows. Anything a branch leaves untouched keeps the previous item's
    /// state.
    /// </summary>
    void OnOpenConfirmation(int num, int lvl, int type)
    {
        shopConfimationObject.SetActive(true);

        itemNum = num;
        itemLevel = lvl;
        itemType = type;
        // Type 0 is a weapon: the picture is "weapon<num>_<lvl>" and the frame is
        // "frame_upgrade_<lvl>". For example, num 2 and lvl 3 show "weapon2_3" in
        // "frame_upgrade_3".
        if (type == 0)
        {
            spriteWeapon.SetActive(true);
            spriteUpgrade.SetActive(false);

            spriteWeapon.GetComponent<tk2dSprite>().spriteId = spriteWeapon.GetComponent<tk2dSprite>().GetSpriteIdByName("weapon" + num + "_" + lvl);
            spriteLevel.GetComponent<tk2dSprite>().spriteId = spriteLevel.GetComponent<tk2dSprite>().GetSpriteIdByName("frame_upgrade_" + lvl);
            // Weapon levels below 4 cost gold from weaponPrice; level 4 and up cost diamonds,
            // checked against playerCash using weaponPremPrice.
            if (lvl < 4)
            {
                currency1.GetComponent<tk2dSprite>().spriteId = currency1.GetComponent<tk2dSprite>().GetSpriteIdByName("icon_coin");
                currency2.GetComponent<tk2dSprite>().spriteId = currency2.GetComponent<tk2dSprite>().GetSpriteIdByName("icon_coin");
                // Price tables take the item row as num-1, so weapon 1 is row 0, and take the
                // level column as given. For example, num 2 and lvl 3 read weaponPrice[1,3].
                labelPrice.GetComponent<tk2dTextMesh>().text = root.GetComponent<ShopSelectionController>().weaponPrice[num-1,lvl].ToString();
                // Commit follows each text or color change so the tk2d text mesh is rebuilt with
                // the new value.
                labelPrice.GetComponent<tk2dTextMesh>().Commit();
                labelYour.GetComponent<tk2dTextMesh>().text = root.GetComponent<ShopSelectionController>().playerGold.ToString();
                labelYour.GetComponent<tk2dTextMesh>().Commit();
				// A balance equal to the price is enough; only a strictly smaller balance blocks
				// the purchase. For example, gold 500 with a price of 500 shows Yes.
				if (root.GetComponent<ShopSelectionController>().playerGold < root.GetComponent<ShopSelectionController>().weaponPrice[num-1,lvl])
				{
					// A red balance, a hidden Yes button and a visible premium button with its
					// hint together mark a purchase the player cannot afford.
					labelYour.GetComponent<tk2dTextMesh>().color = new Color(1f,0,0,1f);
					labelYour.GetComponent<tk2dTextMesh>().Commit();
					buttonYes.SetActive(false);
					buttonPrem.SetActive(true);
                    labelPremium.SetActive(true);
                    // The localized text holds line breaks as a backslash followed by n; Replace
                    // turns each one into a real newline before display.
                    labelPremium.GetComponent<tk2dTextMesh>().text = Localization.instance.Get("shopNeedMoreCoins").Replace("\\n","\n");
                    labelPremium.GetComponent<tk2dTextMesh>().Commit();
				}
				else
				{
					// A green balance and the Yes button show that the player can pay, and the
					// premium hint is hidden again.
					labelYour.GetComponent<tk2dTextMesh>().color = new Color(0,1f,0,1f);
					labelYour.GetComponent<tk2dTextMesh>().Commit();
					buttonYes.SetActive(true);
					buttonPrem.SetActive(false);
                    labelPremium.SetActive(false);
                }
            }
            else
            {
                // From level 4, the weapon is shown with diamond icons and checked against cash
                // rather than gold.
                currency1.GetComponent<tk2dSprite>().spriteId = currency1.GetComponent<tk2dSprite>().GetSpriteIdByName("icon_diamond");
                currency2.GetComponent<tk2dSprite>().spriteId = currency2.GetComponent<tk2dSprite>().GetSpriteIdByName("icon_diamond");
                labelPrice.GetComponent<tk2dTextMesh>().text = root.GetComponent<ShopSelectionController>().weaponPremPrice[num - 1, lvl].ToString();
                labelPrice.GetComponent<tk2dTextMesh>().Commit();
                labelYour.GetComponent<tk2dTextMesh>().text = root.GetComponent<ShopSelectionController>().playerCash.ToString();
                labelYour.GetComponent<tk2dTextMesh>().Commit();
				if (root.GetComponent<ShopSelectionController>().playerCash < root.GetComponent<ShopSelectionController>().weaponPremPrice[num-1,lvl])
				{
					labelYour.GetComponent<tk2dTextMesh>().color = new Color(1f,0,0,1f);
					labelYour.GetComponent<tk2dTextMesh>().Commit();
					buttonYes.SetActive(false);
					buttonPrem.SetActive(true);
                    labelPremium.SetActive(true);

                    labelPremium.GetComponent<tk2dTextMesh>().text = Localization.instance.Get("shopNeedMoreDiamonds").Replace("\\n","\n");
                    labelPremium.GetComponent<tk2dTextMesh>().Commit();
				}
				else
				{
					labelYour.GetComponent<tk2dTextMesh>().color = new Color(0,1f,0,1f);
					labelYour.GetComponent<tk2dTextMesh>().Commit();
					buttonYes.SetActive(true);
					buttonPrem.SetActive(false);
                    labelPremium.SetActive(false);
                }

            }
            
        }
        else if (type == 1)
        {
            // Types 1 to 3 are upgrades with offset item numbers: the sprite uses num-4 and the
            // price row uses num-5. For example, num 5 and lvl 2 show "upgrade1_2" and read row 0,
            // column 2.
            spriteWeapon.SetActive(false);
            spriteUpgrade.SetActive(true);

            spriteUpgrade.GetComponent<tk2dSprite>().spriteId = spriteUpgrade.GetComponent<tk2dSprite>().GetSpriteIdByName("upgrade"+(num-4)+"_"+lvl);
            // Type 1 costs gold below level 3. From level 3, the frame is fixed to
            // "frame_upgrade_4" and the price comes from upgradePremPrice in diamonds.
            if (lvl < 3)
            {
                spriteLevel.GetComponent<tk2dSprite>().spriteId = spriteLevel.GetComponent<tk2dSprite>().GetSpriteIdByName("frame_upgrade_" + lvl);
                currency1.GetComponent<tk2dSprite>().spriteId = currency1.GetComponent<tk2dSprite>().GetSpriteIdByName("icon_coin");
                currency2.GetComponent<tk2dSprite>().spriteId = currency2.GetComponent<tk2dSprite>().GetSpriteIdByName("icon_coin");
                labelPrice.GetComponent<tk2dTextMesh>().text = root.GetComponent<ShopSelectionController>().upgradePrice[num - 5, lvl].ToString();
                labelPrice.GetComponent<tk2dTextMesh>().Commit();
                labelYour.GetComponent<tk2dTextMesh>().text = root.GetComponent<ShopSelectionController>().playerGold.ToString();
                labelYour.GetComponent<tk2dTextMesh>().Commit();
				// The same rule as for weapons applies: gold equal to the price is enough.
				if (root.GetComponent<ShopSelectionController>().playerGold < root.GetComponent<ShopSelectionController>().upgradePrice[num-5,lvl])
				{
					labelYour.GetComponent<tk2dTextMesh>().color = new Color(1f,0,0,1f);
					labelYour.GetComponent<tk2dTextMesh>().Commit();
					buttonYes.SetActive(false);
					buttonPrem.SetActive(true);
                    labelPremium.SetActive(true);
                    labelPremium.GetComponent<tk2dTextMesh>().text = Localization.instance.Get("shopNeedMoreCoins").Replace("\\n","\n");
                    labelPremium.GetComponent<tk2dTextMesh>().Commit();
				}
				else
				{
					labelYour.GetComponent<tk2dTextMesh>().color = new Color(0,1f,0,1f);
					labelYour.GetComponent<tk2dTextMesh>().Commit();
					buttonYes.SetActive(true);
					buttonPrem.SetActive(false);
                    labelPremium.SetActive(false);
                }
            }
            else
            {
                spriteLevel.GetComponent<tk2dSprite>().spriteId = spriteLevel.GetComponent<tk2dSprite>().GetSpriteIdByName("frame_upgrade_4");
                currency1.GetComponent<tk2dSprite>().spriteId = currency1.GetComponent<tk2dSprite>().GetSpriteIdByName("icon_diamond");
                currency2.GetComponent<tk2dSprite>().spriteId = currency2.GetComponent<tk2dSprite>().GetSpriteIdByName("icon_diamond");
                labelPrice.GetComponent<tk2dTextMesh>().text = root.GetComponent<ShopSelectionController>().upgradePremPrice[num - 5, lvl].ToString();
                labelPrice.GetComponent<tk2dTextMesh>().Commit();
                labelYour.GetComponent<tk2dTextMesh>().text = root.GetComponent<ShopSelectionController>().playerCash.ToString();
                labelYour.GetComponent<tk2dTextMesh>().Commit();
				if (root.GetComponent<ShopSelectionController>().playerCash < root.GetComponent<ShopSelectionController>().upgradePremPrice[num-5,lvl])
				{
					labelYour.GetComponent<tk2dTextMesh>().color = new Color(1f,0,0,1f);
					labelYour.GetComponent<tk2dTextMesh>().Commit();
					buttonYes.SetActive(false);
					buttonPrem.SetActive(true);
                    labelPremium.SetActive(true);
                    labelPremium.GetComponent<tk2dTextMesh>().text = Localization.instance.Get("shopNeedMoreDiamonds").Replace("\\n","\n");
                    labelPremium.GetComponent<tk2dTextMesh>().Commit();
				}
				else
				{
					labelYour.GetComponent<tk2dTextMesh>().color = new Color(0,1f,0,1f);
					labelYour.GetComponent<tk2dTextMesh>().Commit();
					buttonYes.SetActive(true);
					buttonPrem.SetActive(false);
                    labelPremium.SetActive(false);
                }
            }
        }
        else if (type == 2)
        {
            // Type 2 is a diamond purchase at every level, with the fixed "frame_upgrade_4" frame
            // and the price read from upgradePremPrice against playerCash.
            spriteWeapon.SetActive(false);
            spriteUpgrade.SetActive(true);

            spriteUpgrade.GetComponent<tk2dSprite>().spriteId = spriteUpgrade.GetComponent<tk2dSprite>().GetSpriteIdByName("upgrade" + (num - 4) + "_" + lvl);
            spriteLevel.GetComponent<tk2dSprite>().spriteId = spriteLevel.GetComponent<tk2dSprite>().GetSpriteIdByName("frame_upgrade_4");
            currency1.GetComponent<tk2dSprite>().spriteId = currency1.GetComponent<tk2dSprite>().GetSpriteIdByName("icon_diamond");
            currency2.GetComponent<tk2dSprite>().spriteId = currency2.GetComponent<tk2dSprite>().GetSpriteIdByName("icon_diamond");
            labelPrice.GetComponent<tk2dTextMesh>().text = root.GetComponent<ShopSelectionController>().upgradePremPrice[num - 5, lvl].ToString();
            labelPrice.GetComponent<tk2dTextMesh>().Commit();
            labelYour.GetComponent<tk2dTextMesh>().text = root.GetComponent<ShopSelectionController>().playerCash.ToString();
            labelYour.GetComponent<tk2dTextMesh>().Commit();
			if (root.GetComponent<ShopSelectionController>().playerCash < root.GetComponent<ShopSelectionController>().upgradePremPrice[num-5,lvl])
			{
				labelYour.GetComponent<tk2dTextMesh>().color = new Color(1f,0,0,1f);
				labelYour.GetComponent<tk2dTextMesh>().Commit();
				buttonYes.SetActive(false);
				buttonPrem.SetActive(true);
                labelPremium.SetActive(true);

                labelPremium.GetComponent<tk2dTextMesh>().text = Localization.instance.Get("shopNeedMoreDiamonds").Replace("\\n","\n");
                labelPremium.GetComponent<tk2dTextMesh>().Commit();
			}
			else
			{
				labelYour.GetComponent<tk2dTextMesh>().color = new Color(0,1f,0,1f);
				labelYour.GetComponent<tk2dTextMesh>().Commit();
				buttonYes.SetActive(true);
				buttonPrem.SetActive(false);
                labelPremium.SetActive(false);
            }

        }
		else if (type == 3)
        {
            // Type 3 uses the same num-4 sprite name as the other upgrade types.
            spriteWeapon.SetActive(false);
            spriteUpgrade.SetActive(true);

            spriteUpgrade.GetComponent<tk2dSprite>().spriteId = spriteUpgrade.GetComponent<tk2dSprite>().GetSpriteIdByName("upgrade"+(num-4)+"_"+lvl);
            // Below level 5, a type 3 upgrade shows the frame matching its level and is paid in
            // gold from upgradePrice.
            if (lvl < 5)
            {
                spriteLevel.GetComponent<tk2dSprite>().spriteId = spriteLevel.GetComponent<tk2dSprite>().GetSpriteIdByName("frame_upgrade_" + lvl);
                currency1.GetComponent<tk2dSprite>().spriteId = currency1.GetComponent<tk2dSprite>().GetSpriteIdByName("icon_coin");
                currency2.GetComponent<tk2dSprite>().spriteId = currency2.GetComponent<tk2dSprite>().GetSpriteIdByName("icon_coin");
                labelPrice.GetComponent<tk2dTextMesh>().text = root.GetComponent<ShopSelectionController>().upgradePrice[num - 5, lvl].ToString();
                labelPrice.GetComponent<tk2dTextMesh>().Commit();
                labelYour.GetComponent<tk2dTextMesh>().text = root.GetComponent<ShopSelectionController>().playerGold.ToString();
                labelYour.GetComponent<tk2dTextMesh>().Commit();
				if (root.GetComponent<ShopSelectionController>().playerGold < root.GetComponent<ShopSelectionController>().upgradePrice[num-5,lvl])
				{
					labelYour.GetComponent<tk2dTextMesh>().color = new Color(1f,0,0,1f);
					labelYour.GetComponent<tk2dTextMesh>().Commit();
					buttonYes.SetActive(false);
					buttonPrem.SetActive(true);
                    labelPremium.SetActive(true);
                    labelPremium.GetComponent<tk2dTextMesh>().text = Localization.instance.Get("shopNeedMoreCoins").Replace("\\n","\n");
                    labelPremium.GetComponent<tk2dTextMesh>().Commit();
				}
				else
				{
					labelYour.GetComponent<tk2dTextMesh>().color = new Color(0,1f,0,1f);
					labelYour.GetComponent<tk2dTextMesh>().Commit();
					buttonYes.SetActive(true);
					buttonPrem.SetActive(false);
                    labelPremium.SetActive(false);
                }
            }
        }
        
    }

    /// <summary>
    /// Only hides the panel; the stored item fields and widget states remain until the next
    /// OpenConfirmation rewrites them.
    /// </summary>
    void OnCloseConfirmation()
    {
        shopConfimationObject.SetActive(false);
    }
}
