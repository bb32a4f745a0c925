/*
 * Settings panel for control type and reverse. Start checks the box that matches the saved
 * controlType, and the checkbox callbacks write each choice back to GameData.
 */
using UnityEngine;

public class ControlTypeController : MonoBehaviour {
	
	public GameObject gameData;
	
	public GameObject[] controlTypes;
	
	void Awake()
	{
		gameData = GameObject.FindGameObjectWithTag("Game Data");
	}
	
	void Start()
	{
		// Only the first three boxes are set here, so controlTypes needs at least three entries.
		for(int i=0; i < 3; i++)
		{
			controlTypes[i].GetComponent<UICheckbox>().Set(false);
			
			if(i == gameData.GetComponent<GameData>().controlType)
			{
				controlTypes[i].GetComponent<UICheckbox>().Set(true);
			}
		}
	}
	
	void SelectControl(int num)
	{
		gameData.GetComponent<GameData>().controlType = num;		
	}
	
	/// <summary>
	/// Each handler acts only on selection, so a box being unchecked does not overwrite the value.
	/// OnControl1 to OnControl5 store 0 to 4.
	/// </summary>
	void OnControl1(bool selected)
	{
		if(selected)
		{
			SelectControl(0);	
		}
	}
	
	void OnControl2(bool selected)
	{
		if(selected)
		{
			SelectControl(1);	
		}
	}
	
	void OnControl3(bool selected)
	{
		if(selected)
		{
			SelectControl(2);	
		}
	}
	
	void OnControl4(bool selected)
	{
		if(selected)
		{
			SelectControl(3);	
		}
	}
	
	void OnControl5(bool selected)
	{
		if(selected)
		{
			SelectControl(4);	
		}
	}
	
	void OnReverse(bool selected)
	{
		if(selected)
		{
			gameData.GetComponent<GameData>().reverse = true;	
		}
		else
		{
			gameData.GetComponent<GameData>().reverse = false;		
		}
	}
	
}
