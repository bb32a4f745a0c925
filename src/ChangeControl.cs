/*
 * One option in a control-type choice: the Checked child and the first mesh renderer on it or its
 * children show only while GameData.controlType equals ControlType. It refreshes on Start and on
 * each CheckControl message while enabled.
 */
using UnityEngine;

public class ChangeControl : MonoBehaviour {
	public int ControlType;
	private GameData _gameData;
	public GameObject Memorialable;
	public GameObject Check;
	
	void Awake()
	{
		_gameData = GameObject.FindGameObjectWithTag("Game Data").GetComponent<GameData>();
		Check = transform.Find("Checked").gameObject;
	}
	
	void Start()
	{
		OnCheckControl();
	}
	
	void OnEnable()
	{
		Messenger.AddListener("CheckControl", OnCheckControl);
	}
	void OnDisable()
	{
		Messenger.RemoveListener("CheckControl", OnCheckControl);
	}
	
	void OnClick()
	{
		// A ControlType of 0 stores 1 and a ControlType of 1 stores 0; no CheckControl is
		// broadcast here.
		if (ControlType == 0)
		{
			_gameData.controlType = 1;
		}
		else if (ControlType == 1)
		{
			_gameData.controlType = 0;
		}
			
	}
	
	void OnCheckControl()
	{
		if (_gameData.controlType == ControlType)
		{
			GetComponentInChildren<MeshRenderer>().enabled = true;
			Check.SetActive(true);
			
		}
		else
		{
			GetComponentInChildren<MeshRenderer>().enabled = false;
			Check.SetActive(false);
		}
	}
}
