/*
 * Confirms a shop purchase. Each "OpenConfirmation" broadcast stores an item number, level and
 * type. On click, it either shows the upgrade prompt or broadcasts "PurchaseItem" and then
 * "CloseConfirmation".
 */
using UnityEngine;

public class ButtonShopConfirmationYes : MonoBehaviour {


	public int itemNum;
	public int itemLevel;
	public int itemType;

	private GameData gameData;
    public GameObject PromptUpgrade;

	void Awake()
	{
		gameData = GameObject.FindGameObjectWithTag ("Game Data").GetComponent<GameData> ();
        Messenger.AddListener<int, int, int>("OpenConfirmation", OnOpenConfirmation);
    }

    void Start()
    {
        PromptUpgrade.SetActive(false);
    }

	void OnOpenConfirmation(int num, int lvl, int type)
	{
		itemNum = num;
		itemLevel = lvl;
		itemType = type;
	}

	void OnClick()
	{
        // A weapon below level 4 needs an owned level of at least one less than the level bought.
        // For example, buying level 3 with a stored level of 1 shows the prompt, because 1 < 2.
        if (itemType == 0 && itemLevel < 4 && gameData.weaponLevels[itemNum - 1] < itemLevel-1)
        {
            PromptUpgrade.SetActive(true);
        }
        else
        {
            Messenger.Broadcast<int,int,int>("PurchaseItem", itemNum, itemLevel, itemType);
            Messenger.Broadcast("CloseConfirmation");
        }
    }
}
