using UnityEngine;

public class DebtController : MonoBehaviour {
	public GameObject debtLabel;
	
	void Start () {
	
	}
	
	void Awake()
	{
		Messenger.AddListener<float>("OpenDebt", OnOpenDebt);
		Messenger.AddListener("CloseDebt", OnCloseDebt);
	}
	
	void OnDestroy()
	{
		Messenger.RemoveListener<float>("OpenDebt", OnOpenDebt);
		Messenger.RemoveListener("CloseDebt", OnCloseDebt);
	}
	
	void OnOpenDebt(float debtAmt)
	{
		gameObject.SetActive(true);
		// The label shows the float's default string, e.g. 12.5 gives "$12.5".
		debtLabel.GetComponent<tk2dTextMesh>().text = "$" + debtAmt ;
		debtLabel.GetComponent<tk2dTextMesh>().Commit();
		
	}
	
	void OnCloseDebt()
	{
		// The listeners stay until the panel is destroyed, so a later OpenDebt shows it again.
		gameObject.SetActive(false);
	}
}
