/*
 * Endless-run button that unlocks once progression reaches 15 and shows a matching sprite. On a
 * click it picks a random chapter, writes the endless setup into GameData and loads the loadout
 * scene. GameData is found by tag in Awake so that Start can read it.
 */
using UnityEngine;

public class ButtonEndlessSelectRHR : MonoBehaviour {
	
	public GameObject root;
	public GameObject labelHighScore;
	private int endlessChapter;
	public bool isUnlocked;
	
	public GameObject gameData;
	
	void Awake ()
	{
		gameData = GameObject.FindGameObjectWithTag("Game Data");
	}
	
	void Start ()
	{
		if(gameData.GetComponent<GameData>().progression >= 15)
		{
			isUnlocked = true;	
		}
		else
		{					
			isUnlocked = false;
		}
		
		if(!isUnlocked)
		{
			GetComponentInChildren<tk2dSprite>().SetSprite("Endless_Locked");
		}
		else
		{
			GetComponentInChildren<tk2dSprite>().SetSprite("Endless_Unlocked");
		}
	}
	
	void OnClick()
	{	
		if(isUnlocked)
		{	
			AnalyticsManagerRedHead.Instance.AnalyticsGameFeature("Endless Run", "total play");
			
			// Random.Range with ints excludes the upper bound, so the chapter is 1, 2 or 3.
			endlessChapter = Random.Range(1,4);
			
			gameData.GetComponent<GameData>().chapter = endlessChapter;
			gameData.GetComponent<GameData>().level = 3;
			gameData.GetComponent<GameData>().stage = 1;
			gameData.GetComponent<GameData>().isEndless = true;
			gameData.GetComponent<GameData>().isMiniGame = false;
			Application.LoadLevel("RBRLoadout");
			
		}
		
	}
	
}
