/*
 * Back control for chapter select, run by a click or the Escape key with the same steps. When the
 * stage panel is open it slides the panel down, hides both mode buttons, resets the title and
 * leaves nightmare mode. Otherwise it loads the main menu.
 */
using UnityEngine;

public class ButtonLevelSelectBack : MonoBehaviour {
	
	public GameObject root;
	public GameObject buttonBase;
	
	public GameObject gameData;
	
	void OnClick()
	{
		gameData = GameObject.FindGameObjectWithTag("Game Data");
		if(root.GetComponent<ChapterSelectController>().onLevelSelect)
		{
			root.GetComponent<ChapterSelectController>().onLevelSelect = false;
			// MoveBase itself turns the nightmare button on, so the two hide calls must come after
			// it.
			root.GetComponent<ChapterSelectController>().MoveBase(buttonBase.transform.localPosition.x,0,0.5f);
			root.GetComponent<ChapterSelectController>().SetButtonNightmare(false);
			root.GetComponent<ChapterSelectController>().SetButtonNormalMode(false);
			root.GetComponent<ChapterSelectController>().ResetTitle();
			gameData.GetComponent<GameData>().isNightmareMode = false;
			
			// Stage buttons listen for this to switch their frames back and hide their diamonds.
			Messenger.Broadcast("NormalMode");
		}
		else
		{
			Application.LoadLevel("RBRMainMenu");
		}
					
	}
	
	void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			gameData = GameObject.FindGameObjectWithTag("Game Data");
			if(root.GetComponent<ChapterSelectController>().onLevelSelect)
			{
				root.GetComponent<ChapterSelectController>().onLevelSelect = false;
				root.GetComponent<ChapterSelectController>().MoveBase(buttonBase.transform.localPosition.x,0,0.5f);
				root.GetComponent<ChapterSelectController>().SetButtonNightmare(false);
				root.GetComponent<ChapterSelectController>().SetButtonNormalMode(false);
				root.GetComponent<ChapterSelectController>().ResetTitle();
				gameData.GetComponent<GameData>().isNightmareMode = false;
				
				Messenger.Broadcast("NormalMode");
			}
			else
			{
				Application.LoadLevel("RBRMainMenu");
			}
		}
	}
	
}
