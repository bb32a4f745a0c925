/*
 * Runs the chapter and level select screen. A strip of chapter buttons slides between fixed X
 * positions as the highlight moves, and a base panel slides up to show the stages of the selected
 * chapter. The screen shows star and diamond totals, triggers star achievements, and switches
 * between normal and nightmare modes. A mode switch broadcasts NormalMode or NightmareMode and
 * then CheckUnlockedLevels, which each ButtonStageSelect uses to redraw itself. GameData is found
 * by tag in Awake, before any other method reads it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ChapterSelectController : MonoBehaviour {
	
	public GameObject gameData;
	
	public GameObject chapterButtonsBase;
	public GameObject chapterButtonsChapter;
	
	public GameObject[] starsAmts;
	public GameObject starsAmtLevel;
	
	public GameObject[] diamondsAmts;
	public GameObject diamondAmtLevel;
	
	public GameObject StarsNormal;
	public GameObject DiamondNightmare;
	
	public int chapterHighlighted;
	/// <summary>
	/// chapterHighlighted follows the strip. chapterSelected is the chapter whose stages are shown,
	/// and it changes only in MoveBase, once the highlighted chapter is open.
	/// </summary>
	public int chapterSelected;
	
	/// <summary>
	/// True while the stage panel is up. The back button reads it to close the panel rather than
	/// leave the scene.
	/// </summary>
	public bool onLevelSelect;
	
	public float threshold;
	public float[] buttonPos;
	
	public GameObject levelSelectTitle;
	public GameObject nightmareModeTitle;
	public GameObject buttonNightmareMode;
	public GameObject buttonNormalMode;
	
	public GameObject blocker;
	
	void Awake()
	{
		gameData = GameObject.FindGameObjectWithTag("Game Data");
	}
	
	void Start ()
	{				
		SocialPlatformController.Instance.CheckingAchievement();
		
		blocker.SetActive(false);
		
		DiamondNightmare.SetActive(false);
				
		// A fresh save has chapter 0: the strip and the stage list then show chapter 1, because
		// buttonPos is indexed with chapterSelected-1 below.
		chapterHighlighted = Mathf.Max(gameData.GetComponent<GameData>().chapter, 1);
		chapterSelected = chapterHighlighted;
		gameData.GetComponent<GameData>().isEndless = false;
		
		onLevelSelect = false;
		
		// Strip X position for chapters 1 to 4, 300 apart, indexed by chapter - 1.
		buttonPos = new float[4];
		
		buttonPos[0] = 0;
		buttonPos[1] = -300;
		buttonPos[2] = -600;
		buttonPos[3] = -900;
		
		// For any previous scene other than 3 or 7, the stage panel opens at once on the saved
		// chapter, with the base moved to y 800. For those two values only the strip is placed.
		if(gameData.GetComponent<GameData>().previousScene != 3 && gameData.GetComponent<GameData>().previousScene != 7)
		{
			MoveBase(chapterButtonsBase.transform.localPosition.x,800,0.1f);
			MoveChapter(buttonPos[chapterSelected-1],0,0.1f);
			onLevelSelect = true;
		}
		else
		{
			MoveChapter(buttonPos[chapterSelected-1],0,0.1f);
		}
		
		// The loop bound comes from starsAmts and the same index is used for diamondsAmts, so both
		// arrays need at least that length.
		for(int i=0; i < starsAmts.Length; i++)
		{
			DisplayStars(i);
			DisplayDiamonds(i);
		}
		
		DisplayChapterStar(chapterSelected);
		DisplayChapterDiamond(chapterSelected);
		
		// Chapter buttons get the progression value sent here.
		Messenger.Broadcast<int>("CheckUnlockedChapters", gameData.GetComponent<GameData>().progression);
		
		// Restores the saved mode. Each On* call broadcasts CheckUnlockedLevels, so stage buttons
		// refresh. A fresh save (chapter 0) shows neither mode button.
		if(gameData.GetComponent<GameData>().chapter != 0)
		{
			if(gameData.GetComponent<GameData>().isNightmareMode)
			{
				SetButtonNightmare(true);	
				OnButtonNightmareMode();
			}
			else
			{
				SetButtonNormalMode(true);
				OnButtonNormalMode();
			}
		}
		else
		{
			levelSelectTitle.SetActive(true);
			nightmareModeTitle.SetActive(false);
			buttonNightmareMode.SetActive(false);
			buttonNormalMode.SetActive(false);
			gameData.GetComponent<GameData>().isNightmareMode = false;
		}
		
		
	}
	
	void OnEnable()
	{
		Messenger.AddListener("NightmareMode", OnNightmareMode);
		Messenger.AddListener("NormalMode", OnNormalMode);
	}
	
	void OnDisable()
	{
		Messenger.RemoveListener("NightmareMode", OnNightmareMode);
		Messenger.RemoveListener("NormalMode", OnNormalMode);
	}
	
	/// <summary>
	/// Writes the star total of one chapter as "n/45", for 15 stages of up to 3 stars each. num is
	/// 0-based, so num 1 sums starSystem[16] to starSystem[30].
	/// </summary>
	void DisplayStars(int num)
	{
		int totalStars = 0;
		
		for(int i=0; i < 15; i++)
		{
			totalStars += gameData.GetComponent<GameData>().starSystem[(num*15)+(i+1)];
		}
		
		starsAmts[num].GetComponent<tk2dTextMesh>().text = totalStars.ToString()+"/45";
		
		starsAmts[num].GetComponent<tk2dTextMesh>().Commit();
	}
	
	/// <summary>
	/// The same sum over DiamondSystem, with one diamond per stage, shown as "n/15".
	/// </summary>
	void DisplayDiamonds(int num)
	{
		int totalDiamond = 0;
		
		for(int i=0; i < 15; i++)
		{
			totalDiamond += gameData.GetComponent<GameData>().DiamondSystem[(num*15)+(i+1)];
		}
		
		diamondsAmts[num].GetComponent<tk2dTextMesh>().text = totalDiamond.ToString()+"/15";
		
		diamondsAmts[num].GetComponent<tk2dTextMesh>().Commit();
	}
	
	/// <summary>
	/// Takes a 1-based chapter, unlike DisplayStars, so ch 2 sums starSystem[16] to starSystem[30].
	/// </summary>
	public void DisplayChapterStar(int ch)
	{
		int totalStars = 0;
		int chStars = 0;
		
		for(int i=0; i < 15; i++)
		{
			totalStars += gameData.GetComponent<GameData>().starSystem[((ch-1)*15)+(i+1)];
		}
		
		starsAmtLevel.GetComponent<tk2dTextMesh>().text = totalStars.ToString()+"/45";
		
		starsAmtLevel.GetComponent<tk2dTextMesh>().Commit();
		
		// A chapter's star count goes to analytics only once that chapter is marked finished.
		if(GameData.Instance.isFinishedChapter1 && ch == 1)
		{
			AnalyticsManagerRedHead.Instance.AnalyticsStarsPerChapter(1, totalStars);
		}
		else if(GameData.Instance.isFinishedChapter2 && ch == 2)
		{
			AnalyticsManagerRedHead.Instance.AnalyticsStarsPerChapter(2, totalStars);
		}
		else if(GameData.Instance.isFinishedChapter3 && ch == 3)
		{
			AnalyticsManagerRedHead.Instance.AnalyticsStarsPerChapter(3, totalStars);
		}
		else if(GameData.Instance.isFinishedChapter4 && ch == 4)
		{
			AnalyticsManagerRedHead.Instance.AnalyticsStarsPerChapter(4, totalStars);
		}
				
		// Sums stages 1 to 60, across all four chapters, for the achievements below. The checks
		// are independent, so 100 stars triggers both the 45 and the 90 achievement on every call.
		for(int i=0; i < 60; i++)
		{
			chStars += gameData.GetComponent<GameData>().starSystem[i+1];
		}

		if(chStars >= 45){
			
			Debug.Log("Achievement - I collect stars");
			SocialPlatformController.Instance.TriggerAchievement("ACHIEVEMENT_ID_STARS_45");
			
		}

		if(chStars >= 90){
			
			Debug.Log("Achievement - I am the Star Lord!");
			SocialPlatformController.Instance.TriggerAchievement("ACHIEVEMENT_ID_STARS_90");
			
		}

		if(chStars >= 135){
						
			Debug.Log("Achievement - Star Struck!");
			SocialPlatformController.Instance.TriggerAchievement("ACHIEVEMENT_ID_STARS_135");
			AnalyticsManagerRedHead.Instance.AnalyticsStarsPerChapter(3, chStars);
			
		}
		
		if(chStars >= 175){
			
			Debug.Log("Achievement - Star Hoarders");
			SocialPlatformController.Instance.TriggerAchievement("ACHIEVEMENT_ID_STARS_175");	
			AnalyticsManagerRedHead.Instance.AnalyticsStarsPerChapter(4, chStars);
			
		}
	}
	
	public void DisplayChapterDiamond(int ch)
	{
		int totalDiamond = 0;
		
		for(int i=0; i < 15; i++)
		{
			totalDiamond += gameData.GetComponent<GameData>().DiamondSystem[(ch-1)*15+(i+1)];
		}
		
		diamondAmtLevel.GetComponent<tk2dTextMesh>().text = totalDiamond.ToString()+"/15";
		
		diamondAmtLevel.GetComponent<tk2dTextMesh>().Commit();	
	}
	
	/// <summary>
	/// A direction of -1 or 1 slides the strip to the neighbouring chapter's position and then
	/// moves the highlight, clamped to 1..4. From chapter 2 with 1, the strip goes to buttonPos[2]
	/// (-600) and chapter 3 is highlighted. At chapter 4 the strip stays where it is. Any other
	/// value moves nothing.
	/// </summary>
	public void MoveChapterButton(int direction)
	{
		
		if(direction == -1)
		{
			if(chapterHighlighted == 1)
			{
				MoveChapter(buttonPos[0],0,0.1f);
			}
			if(chapterHighlighted == 2)
			{
				MoveChapter(buttonPos[0],0,0.1f);
			}
			if(chapterHighlighted == 3)
			{
				MoveChapter(buttonPos[1],0,0.1f);
			}
			if(chapterHighlighted == 4)
			{
				MoveChapter(buttonPos[2],0,0.1f);
			}
					
		}
		else if(direction == 1)
		{
			if(chapterHighlighted == 1)
			{
				MoveChapter(buttonPos[1],0,0.1f);
			}
			if(chapterHighlighted == 2)
			{
				MoveChapter(buttonPos[2],0,0.1f);
			}
			if(chapterHighlighted == 3)
			{
				MoveChapter(buttonPos[3],0,0.1f);
			}
			if(chapterHighlighted == 4)
			{
				MoveChapter(buttonPos[3],0,0.1f);
			}
		}
		
		chapterHighlighted += direction;
		
		if(chapterHighlighted < 1)
		{
			chapterHighlighted = 1;
		}
		
		if(chapterHighlighted > 4)
		{
			chapterHighlighted = 4;
		}
		
		
	}
	
	/// <summary>
	/// The tween starts from where the strip is now, so a call made during a move carries on from
	/// there.
	/// </summary>
	public void MoveChapter(float targetX, float targetY, float duration)
	{
		chapterButtonsChapter.GetComponent<TweenPosition>().from = chapterButtonsChapter.transform.localPosition;
		chapterButtonsChapter.GetComponent<TweenPosition>().to = new Vector3(targetX,targetY,0);
		UITweener.Begin<TweenPosition>(chapterButtonsChapter, duration);	
	}
	
	/// <summary>
	/// Turns the nightmare button on and resets the normal button's rotation even when a locked
	/// chapter stops the move.
	/// </summary>
	public void MoveBase(float targetX, float targetY, float duration)
	{
		SetButtonNightmare(true);
		buttonNormalMode.transform.rotation = new Quaternion(0,0,0,0);
		
		// Chapters 2, 3 and 4 need progression of 15, 30 and 45, fifteen stages per chapter. Below
		// that the panel does not move.
		if(chapterHighlighted == 2)
		{
			if(gameData.GetComponent<GameData>().progression<15)
			{
				return;
			}
		}
		
		if(chapterHighlighted == 3)
		{
			if(gameData.GetComponent<GameData>().progression<30)
			{
				return;
			}	
		}
		
		if(chapterHighlighted == 4)
		{
			if(gameData.GetComponent<GameData>().progression<45)
			{
				return;
			}	
		}
		// The panel opens on the highlighted chapter; its totals and stage buttons refresh before
		// it slides in.
		if(chapterSelected != chapterHighlighted)
		{
			chapterSelected = chapterHighlighted;
			DisplayChapterStar(chapterSelected);
			DisplayChapterDiamond(chapterSelected);
		}
		// Sent on every move, whether the panel opens or closes, so the stage buttons redraw.
		Messenger.Broadcast<int,int>("CheckUnlockedLevels", chapterSelected, gameData.GetComponent<GameData>().progression);
		
		chapterButtonsBase.GetComponent<TweenPosition>().from = chapterButtonsBase.transform.localPosition;
		chapterButtonsBase.GetComponent<TweenPosition>().to = new Vector3(targetX,targetY,0);
		UITweener.Begin<TweenPosition>(chapterButtonsBase, duration);	
	}
	
	/// <summary>
	/// Below progression 2, neither this nor SetButtonNormalMode changes anything. Showing the
	/// nightmare button goes with the star counter, and showing the normal button goes with the
	/// diamond counter.
	/// </summary>
	public void SetButtonNightmare(bool active)
	{
		if(gameData.GetComponent<GameData>().progression >= 2)
		{
			buttonNightmareMode.SetActive(active);
			DiamondNightmare.SetActive(false);
			StarsNormal.SetActive(true);
		}
	}
	
	public void SetButtonNormalMode(bool active)
	{
		if(gameData.GetComponent<GameData>().progression >= 2)
		{
			buttonNormalMode.SetActive(active);
			DiamondNightmare.SetActive(true);
			StarsNormal.SetActive(false);
		}
		
	}
	
	/// <summary>
	/// The order matters. NormalMode is sent first for the animations, the flag is set next, and
	/// only then comes CheckUnlockedLevels, because stage buttons read isNightmareMode while
	/// handling it.
	/// </summary>
	void OnButtonNormalMode()
	{
		Messenger.Broadcast("NormalMode");
		
		gameData.GetComponent<GameData>().isNightmareMode = false;
		
		StarsNormal.SetActive(true);
		DiamondNightmare.SetActive(false);
		
		levelSelectTitle.SetActive(true);
		nightmareModeTitle.SetActive(false);
		
		buttonNightmareMode.SetActive(true);
		buttonNormalMode.SetActive(false);
		
		Messenger.Broadcast<int,int>("CheckUnlockedLevels", chapterSelected, gameData.GetComponent<GameData>().progression);
	}
	
	/// <summary>
	/// Uses the same order as OnButtonNormalMode, with the flag set to true.
	/// </summary>
	void OnButtonNightmareMode()
	{
		Messenger.Broadcast("NightmareMode");
		AnalyticsManagerRedHead.Instance.AnalyticsGameFeature("Nightmare", "total play");
		
		gameData.GetComponent<GameData>().isNightmareMode = true;
		
		StarsNormal.SetActive(false);
		DiamondNightmare.SetActive(true);
		
		levelSelectTitle.SetActive(false);
		nightmareModeTitle.SetActive(true);
		
		buttonNightmareMode.SetActive(false);
		buttonNormalMode.SetActive(true);
		
		Messenger.Broadcast<int,int>("CheckUnlockedLevels", chapterSelected, gameData.GetComponent<GameData>().progression);
	}
	
	/// <summary>
	/// Each mode handler turns its title and button in over 2 seconds and raises the blocker.
	/// </summary>
	void OnNightmareMode()
	{
		Debug.Log("OnNightmareMode - ChapterSelectController");
		iTween.RotateFrom(nightmareModeTitle, new Vector3(0,90,0), 2);
		iTween.RotateFrom(buttonNightmareMode, new Vector3(0,90,0), 2);
		
		StartCoroutine(BlockerRoutine());
	}
	
	void OnNormalMode()
	{
		iTween.RotateFrom(levelSelectTitle, new Vector3(0,-90,0), 2);
		iTween.RotateFrom(buttonNormalMode, new Vector3(0,90,0), 2);
		
		StartCoroutine(BlockerRoutine());
	}
	
	public void ResetTitle()
	{
		levelSelectTitle.SetActive(true);
		nightmareModeTitle.SetActive(false);
	}
	
	/// <summary>
	/// With time at 1, the loop waits one second once, so the blocker stays up for one second. Each
	/// mode change starts its own routine.
	/// </summary>
	IEnumerator BlockerRoutine()
	{
		float time = 1;
		
		blocker.SetActive(true);
		while(time > 0)
		{
			yield return new WaitForSeconds(1);
			time--;
		}
		blocker.SetActive(false);
	}
}
