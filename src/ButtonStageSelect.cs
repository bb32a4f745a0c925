/*
 * Stage button on the level select panel. While enabled it listens for broadcasts from
 * ChapterSelectController. CheckUnlockedLevels sets its lock, padlock, stars and diamond for the
 * current mode, and the mode messages swap its frame sprite with a turn animation. A click on an
 * unlocked button counts an ad trigger, copies chapter, level and stage into GameData, and then
 * loads a cutscene, the loading scene or the loadout scene.
 */
using UnityEngine;

public class ButtonStageSelect : MonoBehaviour {
	
	public GameObject root;
	public GameObject gameData;
	
	public GameObject label;
	public GameObject padlock;
	/// <summary>
	/// One object per star, and the first n show for a stage with n stars.
	/// </summary>
	public GameObject[] stars;
	
	public tk2dSprite spriteButton;
	public GameObject diamond;
	
	public bool isUnlocked;
	/// <summary>
	/// Level and stage are 1-based and set per button. Together with the chapter they give the
	/// stage's place in the save arrays.
	/// </summary>
	public int level;
	public int stage;
	
	void Awake()
	{
		// Found in Awake so that Start and the message handlers can use it, so the child must be
		// named "diamond".
		diamond = transform.Find("diamond").gameObject;
	}
	
	void OnEnable()
	{
		// Paired with the removals in OnDisable, so only enabled buttons react and no handler
		// stays registered after a disable.
		Messenger.AddListener<int,int>("CheckUnlockedLevels", OnCheckUnlockedLevels);
		Messenger.AddListener("NightmareMode", OnNightmareMode);
		Messenger.AddListener("NormalMode", OnNormalMode);
	}
	
	void OnDisable()
	{
		Messenger.RemoveListener<int,int>("CheckUnlockedLevels", OnCheckUnlockedLevels);
		Messenger.RemoveListener("NightmareMode", OnNightmareMode);
		Messenger.RemoveListener("NormalMode", OnNormalMode);
	}
	
	void Start()
	{
		diamond.SetActive(false);
	}
	
	void OnClick()
	{
		if(isUnlocked)
		{
			// Counted and saved before the scene change.
			CountAdsTrigger();
			
			gameData = GameObject.FindGameObjectWithTag("Game Data");
			
			// The chapter comes from the panel's current chapter, not from this button.
			gameData.GetComponent<GameData>().chapter = root.GetComponent<ChapterSelectController>().chapterSelected;
			gameData.GetComponent<GameData>().level = level;
			gameData.GetComponent<GameData>().stage = stage;
			gameData.GetComponent<GameData>().isEndless = false;
			gameData.GetComponent<GameData>().isMiniGame = false;
			
			// On level 1, chapter 1 stage 1 goes to the loading scene. Chapter 1 stage 2 and stage
			// 1 of chapters 2, 3 and 4 each set their own cutsceneNum. Every other level 1 stage
			// goes to the loadout.
			if(level == 1)
			{
				if(root.GetComponent<ChapterSelectController>().chapterSelected == 1 && stage == 1)
				{
					Application.LoadLevel("RBRLoading");
				}
				else
				if(root.GetComponent<ChapterSelectController>().chapterSelected == 1 && stage == 2)
				{
					gameData.GetComponent<GameData>().cutsceneNum = 1;
					Application.LoadLevel("RBRCutscene");
				}
				else
				if(root.GetComponent<ChapterSelectController>().chapterSelected == 2 && stage == 1)
				{
					gameData.GetComponent<GameData>().cutsceneNum = 2;
					Application.LoadLevel("RBRCutscene");
				}	
				else
				if(root.GetComponent<ChapterSelectController>().chapterSelected == 3 && stage == 1)
				{
					gameData.GetComponent<GameData>().cutsceneNum = 3;
					Application.LoadLevel("RBRCutscene");
				}
				else
				if(root.GetComponent<ChapterSelectController>().chapterSelected == 4 && stage == 1)
				{
					gameData.GetComponent<GameData>().cutsceneNum = 6;
					Application.LoadLevel("RBRCutscene");
				}
				else
				{
					Application.LoadLevel("RBRLoadout");
				}
			}
			else
			if(level == 3 && stage == 5 && root.GetComponent<ChapterSelectController>().chapterSelected == 3)
			{
				gameData.GetComponent<GameData>().cutsceneNum = 4;
				Application.LoadLevel("RBRCutscene");
			}
			else
			if(level == 3 && stage == 5 && root.GetComponent<ChapterSelectController>().chapterSelected == 4)
			{
				gameData.GetComponent<GameData>().cutsceneNum = 7;
				Application.LoadLevel("RBRCutscene");
			}
			else
			if(level == 3 && stage == 1 && root.GetComponent<ChapterSelectController>().chapterSelected == 1)
			{
				gameData.GetComponent<GameData>().cutsceneNum = 9;
				Application.LoadLevel("RBRCutscene");
			}
			else
			{
				Application.LoadLevel("RBRLoadout");
			}
						
		}
		
	}
	
	/// <summary>
	/// Sets isUnlocked for the chapter shown, so a button refreshed for another chapter locks
	/// again.
	/// </summary>
	void OnCheckUnlockedLevels(int chapter, int progress)
	{
		
		// Looked up again on each call, and the mode flag is read from it right after.
		gameData = GameObject.FindGameObjectWithTag("Game Data");
		
		if(gameData.GetComponent<GameData>().isNightmareMode)
		{
			OnCheckUnlockedLevelsNightmareMode(chapter, progress);
		}
		else
		{
			// Stage order is 0-based here. Chapter 2, level 3, stage 4 gives 15 + 10 + 3 = 28, so
			// that button opens once progress is at least 28.
			if(((chapter-1)*15+(level-1)*5+(stage-1)) <= (progress))
			{
				padlock.gameObject.SetActive(false);
				label.gameObject.SetActive(true);
				isUnlocked = true;
			}
			else
			{
				padlock.gameObject.SetActive(true);
				label.gameObject.SetActive(false);
				isUnlocked = false;
			}
			
			for(int i=0; i < stars.Length; i++)
			{
				// The star array is 1-based, one slot above the unlock number, so the same stage
				// reads starSystem[29].
				if(root.GetComponent<ChapterSelectController>().gameData.GetComponent<GameData>().starSystem[((chapter-1)*15+(level-1)*5+(stage))] > i)
				{
					stars[i].SetActive(true);
				}
				else
				{
					stars[i].SetActive(false);	
				}
			}
		}
	}
	
	
	void OnCheckUnlockedLevelsNightmareMode(int chapter, int progress)
	{
		
		// The first stage of chapter 1 never opens in nightmare mode. It shows a diamond and the
		// checklist icon in place of the lock.
		if(chapter == 1 && level == 1 && stage == 1)
		{
			padlock.gameObject.SetActive(true);
			diamond.SetActive(true);
			padlock.GetComponent<tk2dSprite>().SetSprite("checklist");
			label.gameObject.SetActive(false);
			
			isUnlocked = false;
				
			// Slot 1 is this stage's diamond. The first refresh that finds it empty grants it with
			// 1 cash, saves both and updates the chapter's diamond count. Later refreshes see 1
			// and skip this block.
			if(GameData.Instance.DiamondSystem[1] == 0)
			{
				GameData.Instance.DiamondSystem[1] = 1;
				GameData.Instance.cash += 1;
				GameData.Instance.SaveInventory();
				GameData.Instance.SaveProgress();
				
				root.GetComponent<ChapterSelectController>().DisplayChapterDiamond(chapter);
			}
				
			for(int i=0; i < stars.Length; i++)
			{
				stars[i].SetActive(false);
			}
		}
		else
		{
			// A collected diamond shows on the button and swaps the padlock icon to the checklist.
			if(root.GetComponent<ChapterSelectController>().gameData.GetComponent<GameData>().DiamondSystem[((chapter-1)*15+(level-1)*5+(stage))] > 0)
			{
				diamond.SetActive(true);
				padlock.GetComponent<tk2dSprite>().SetSprite("checklist");
			}
			else
			{
				diamond.SetActive(false);
			}
				
			if(((chapter-1)*15+(level-1)*5+(stage-1)) <= (progress))
			{
				// The test inside does not depend on i, so each pass sets the same state. A
				// reached stage opens only with 3 or more normal stars and no diamond yet. With
				// the diamond it stays locked under the checklist icon, and with fewer stars it
				// shows the lock icon.
				for(int i=0; i < stars.Length; i++)
				{
					if(root.GetComponent<ChapterSelectController>().gameData.GetComponent<GameData>().starSystem[((chapter-1)*15+(level-1)*5+(stage))] >= 3)
					{
						if(root.GetComponent<ChapterSelectController>().gameData.GetComponent<GameData>().DiamondSystem[((chapter-1)*15+(level-1)*5+(stage))] == 0)
						{
							Debug.Log("test");
							padlock.gameObject.SetActive(false);
							label.gameObject.SetActive(true);
							
							isUnlocked = true;
						}
						else
						{
							padlock.SetActive(true);
							label.SetActive(false);
							
							isUnlocked = false;
						}
					}
					else
					{
						padlock.GetComponent<tk2dSprite>().SetSprite("icon_lock");
						
						padlock.gameObject.SetActive(true);
						label.gameObject.SetActive(false);
						
						isUnlocked = false;
					}
				}
			}
			else
			{
				padlock.gameObject.SetActive(true);
				label.gameObject.SetActive(false);
				isUnlocked = false;
			}
		
			
			// Nightmare mode never shows stars.
			for(int i=0; i < stars.Length; i++)
			{
				stars[i].SetActive(false);
			}
			
			
		}
		
		
	}
	
	void OnNightmareMode()
	{
		spriteButton.SetSprite("button_base_frame_nightmare");
		// RotateFrom starts the button turned 90 degrees on Y and turns it back over 2 seconds.
		iTween.RotateFrom(this.gameObject, new Vector3(0,90,0), 2);
	}
	
	void OnNormalMode()
	{
		// Diamonds show only in nightmare mode.
		diamond.SetActive(false);
		spriteButton.SetSprite("button_base_frame");
		iTween.RotateFrom(this.gameObject, new Vector3(0,-90,0), 2);
	}
	
	
	
	
	
	//Helper func
	private void CountAdsTrigger()
	{
		Debug.Log("adsTriggerCounter +1");
		// Saved at once so the count survives the scene load that follows.
		GameData.Instance.adsTriggerCounter++;
		GameData.Instance.SaveProgress();	
		
		Debug.Log("adsTriggerCounter = "+GameData.Instance.adsTriggerCounter);
	}
	
}
