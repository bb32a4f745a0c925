/*
 * One item button in the premium shop: on UpdatePremiumInfo, while enabled, it sets its name label
 * to the localized premName string for its itemNum, e.g. premName4, and a click opens the
 * confirmation dialog for that item.
 */
using UnityEngine;

public class PremiumSelectionButton : MonoBehaviour {
	
	public GameObject controller;
	public GameObject iconSprite;
	public tk2dSpriteCollectionData spriteCollection;
	public GameObject nameLabel;
	public GameObject priceLabel;
	
	
	public int itemNum;
	
	
	void Awake() {
		
		
	}
	
	void Start () {
	}
	
	void OnEnable()
	{
		Messenger.AddListener("UpdatePremiumInfo", OnUpdatePremiumInfo);
	}
	
	void OnDisable()
	{
		Messenger.RemoveListener("UpdatePremiumInfo", OnUpdatePremiumInfo);
	}
	
	void OnUpdatePremiumInfo()
	{
		nameLabel.GetComponent<tk2dTextMesh>().text = Localization.instance.Get("premName"+itemNum);
		nameLabel.GetComponent<tk2dTextMesh>().Commit();
	}
	
	void OnClick () {
		Messenger.Broadcast("OpenConfirmation", itemNum, 0, 0);
	}
}
