/*
 * Runs the premium purchase confirmation dialog. OpenConfirmation, whose first int is the item
 * number, shows the dialog and an input blocker, stores that number for the Yes button to read,
 * and fills in the icon, description and current diamond count; CloseConfirmation hides both
 * again. The listeners exist only while this component is enabled.
 */
using UnityEngine;

public class PremiumConfirmationController : MonoBehaviour {
	public GameObject root;
	public GameObject spriteIcon;
	public tk2dSpriteCollectionData spriteCollection;
	public GameObject premiumDescText;
	public GameObject yourDiamonds;
	public GameObject buttonYes;
	public int transactionNum;
	public GameObject premiumComfirmationObject;
	public GameObject blocker;
	public GameObject notifNotEnoughDiamonds;
	
	void Start () {
		premiumComfirmationObject.SetActive(false);
	}
	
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
		// Escape closes the dialog when it is open and otherwise loads GameData.previousScene.
		if(Input.GetKeyDown( KeyCode.Escape))
		{
			if(premiumComfirmationObject.activeSelf)
			{
				Messenger.Broadcast("CloseConfirmation");
			}
			else
			{
				Application.LoadLevel(GameData.Instance.previousScene);
			}
		}
	}
	
	void OnOpenConfirmation(int num, int lvl, int type)
	{
		
		blocker.SetActive(true);
		premiumComfirmationObject.SetActive(true);
		
		transactionNum = num;
		
		spriteIcon.GetComponent<tk2dSprite>().spriteId = spriteIcon.GetComponent<tk2dSprite>().GetSpriteIdByName("icon_premium_"+num);
		// Item numbers start at 1 while premiumDesc is indexed from 0, so item 3 reads
		// premiumDesc[2]; the icon uses the number as is, e.g. icon_premium_3.
		premiumDescText.GetComponent<tk2dTextMesh>().text = root.GetComponent<PremiumShopController>().
			gameData.GetComponent<NameData>().premiumDesc[num-1];
		premiumDescText.GetComponent<tk2dTextMesh>().Commit();
		
		yourDiamonds.GetComponent<tk2dTextMesh>().text = root.GetComponent<PremiumShopController>().
			gameData.GetComponent<GameData>().cash.ToString();
		yourDiamonds.GetComponent<tk2dTextMesh>().Commit();
	}
	
	void OnCloseConfirmation()
	{
		premiumComfirmationObject.SetActive(false);
		blocker.SetActive(false);
	}
}
