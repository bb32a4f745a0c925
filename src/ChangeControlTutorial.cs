/*
 * One option in a control-type choice: a click stores this button's ControlType in GameData and
 * broadcasts CheckControl, so every enabled option, this one included, shows its Checked child
 * only if it now matches.
 */
using UnityEngine;

public class ChangeControlTutorial : MonoBehaviour {
	public int ControlType;
	private GameData _gameData;
	public GameObject Memorialable;
	public GameObject Check;
	
	void Awake()
	{
		_gameData = GameObject.FindGameObjectWithTag("Game Data").GetComponent<GameData>();
		Check = transform.FindChild("Checked").gameObject;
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
		_gameData.controlType = ControlType;
		Messenger.Broadcast("CheckControl");
	}
	
	void OnCheckControl()
	{
		if (_gameData.controlType == ControlType)
		{
			Check.SetActive(true);
		}
		else
		{
			Check.SetActive(false);
		}
	}
}
