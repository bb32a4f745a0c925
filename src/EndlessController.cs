/*
 * Endless select screen. Awake finds GameData and points each selection button's root at this
 * object, Start locks or unlocks the buttons from progression, and Escape returns to the main
 * menu. The three button arrays are parallel by index.
 */
using UnityEngine;

public class EndlessController : MonoBehaviour
{	
	public GameObject gameData;
	
	public GameObject[] buttonSelection;
	public GameObject[] buttonSprite;
	public GameObject[] buttonPadlock;
	
	void Awake ()
	{
		gameData = GameObject.FindGameObjectWithTag("Game Data");
	
		AssignRoots();
	}
	
	void Start ()
	{
		CheckButtons();
	}
	
	void FixedUpdate ()
	{
		if (Input.GetKey(KeyCode.Escape))
		{
			Application.LoadLevel("RBRMainMenu");
		}
	}
	
	void AssignRoots()
	{
		for(int i=0; i < buttonSelection.Length; i++)
		{
			buttonSelection[i].GetComponent<ButtonEndlessSelect>().root = this.gameObject;
		}
	}
	
	void CheckButtons()
	{
		for(int i=0; i < buttonSelection.Length; i++)
		{
			// Button i opens at progression (i + 1) * 15, so the first opens at 15 and the second
			// at 30. Locked buttons show the padlock and a grey sprite.
			if(gameData.GetComponent<GameData>().progression >= (i+1)*15)
			{
				buttonSelection[i].GetComponent<ButtonEndlessSelect>().isUnlocked = true;
				
				buttonPadlock[i].SetActive(false);
				buttonSprite[i].GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
			}
			else
			{
				buttonSelection[i].GetComponent<ButtonEndlessSelect>().isUnlocked = false;
				
				buttonPadlock[i].SetActive(true);
				buttonSprite[i].GetComponent<tk2dSprite>().color = new Color(0.5f,0.5f,0.5f,1.0f);
			}
		}
	}
}
