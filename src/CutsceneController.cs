/*
 * Plays a numbered comic-style cutscene by spawning sprite panels one at a time from per-cutscene
 * tables, then lets a tap move on to another scene. Start reads the cutscene number from the Game
 * Data object and fills the tables and the panel count. It then starts either the DreamText intro,
 * for cutscene 1 only, or GeneratePanels directly; DreamText chains into GeneratePanels when it
 * ends. FixedUpdate scrolls the camera on request and polls Fire1. While panels are still coming,
 * a tap starts CompleteCutscene, which spawns every panel at once; once cutsceneComplete is set, a
 * tap loads the next scene. The flags generatingPanels, cutsceneComplete and isNarrating are
 * shared by the coroutines and FixedUpdate, and together they decide what a tap does.
 */
using UnityEngine;
using System.Collections;

public class CutsceneController : MonoBehaviour {
	/// <summary>
	/// Found by tag in Awake. Its GameData component supplies cutsceneNum and progression, and
	/// receives previousScene before the chapter-select load.
	/// </summary>
	public GameObject gameData;
	/// <summary>
	/// Prefab for every panel not flagged in isPingPong. Its tk2dSprite id and PanelAnimator fields
	/// are overwritten just before each Instantiate, so each clone starts with that panel's values.
	/// </summary>
	public GameObject cutscenePanel;
	public tk2dSpriteCollectionData spriteCollection;
	/// <summary>
	/// Prefabs for flagged panels. Indices 0 to 6 are tied to fixed (cutscene, panel) pairs in
	/// GeneratePanels and CompleteCutscene, so the array needs at least seven elements.
	/// </summary>
	public GameObject[] cutscenePanelPingPong;
	/// <summary>
	/// Moved step by step in FixedUpdate and snapped into place by CompleteCutscene; only cutscene
	/// 3 ever moves it.
	/// </summary>
	public GameObject cutsceneCamera;
	/// <summary>
	/// True for the whole of DreamText. FixedUpdate ignores Fire1 while it is set, so the intro can
	/// be neither skipped nor ended early.
	/// </summary>
	public bool isNarrating;
	/// <summary>
	/// DreamText and GeneratePanels index elements 0 and 1, so at least two are needed. Start hides
	/// every element.
	/// </summary>
	public GameObject[] dreamTexts;
	public GameObject dreamBlack;
	/// <summary>
	/// Set by GeneratePanels for cutscene 3 and cleared by FixedUpdate once the camera's y reaches
	/// cameraScrollTarget.
	/// </summary>
	public bool cameraIsMoving;
	/// <summary>
	/// Stays 0 unless Start sets it to -150 for cutscene 3. It is used both as the scroll stop and
	/// as the y the camera snaps to on a skip.
	/// </summary>
	public float cameraScrollTarget;
	/// <summary>
	/// One-based. Every table is read at row cutsceneNum - 1, so it must be 1 to 9 to match the
	/// nine rows.
	/// </summary>
	public int cutsceneNum;
	/// <summary>
	/// This and the tables below are 9 by 17 arrays indexed [cutsceneNum - 1, panel index]. Column
	/// i describes panel i + 1, the same number that ends its sprite name.
	/// </summary>
	public Vector3[,] panelPositions;
	public float[,] panelOffsetX;
	public float[,] panelOffsetY;
	public float[,] panelMoveSpeed;
	public float[,] panelFadeInSpeed;
	/// <summary>
	/// Seconds waited after a panel is spawned, before the next panel or, for the last panel,
	/// before completion is flagged.
	/// </summary>
	public float[,] panelDelay;
	/// <summary>
	/// Chooses per panel between the shared cutscenePanel prefab and a dedicated
	/// cutscenePanelPingPong prefab.
	/// </summary>
	public bool[,] isPingPong;
	/// <summary>
	/// Set by GetPanelAmount. It bounds both spawn loops, so it must not exceed 17 or the number of
	/// cells filled in the row.
	/// </summary>
	public int panelAmt;
	/// <summary>
	/// True from Start until the last panel's delay ends or a skip begins. It gates each
	/// Instantiate in GeneratePanels and decides whether a tap skips.
	/// </summary>
	public bool generatingPanels;
	/// <summary>
	/// Once true, the next Fire1 reading loads another scene.
	/// </summary>
	public bool cutsceneComplete;
	/// <summary>
	/// Hidden in Start and shown when the cutscene completes, whether by playing out or by
	/// skipping.
	/// </summary>
	public GameObject touchToSkip;
	
	// Use this for early initialization
	void Awake () {
		// Awake runs before Start, so the reference is in place when Start reads cutsceneNum from
		// it.
		gameData = GameObject.FindGameObjectWithTag("Game Data");
	}
	
	// Use this for initialization
	void Start () {
		touchToSkip.SetActive(false);
		// cutsceneNum must be read before the tables and count are built, and both must be ready
		// before a coroutine starts, because the first spawn reads them at once.
		cutsceneNum = gameData.GetComponent<GameData>().cutsceneNum;
		InitiatePanelAttributes ();
		GetPanelAmount ();
		// Must be true before GeneratePanels starts, or its while loop never runs. It also lets a
		// tap skip from the first panel on; during cutscene 1's intro, isNarrating blocks that
		// instead.
		generatingPanels = true;
		for (int i = 0; i < dreamTexts.Length; i++) {
			dreamTexts[i].SetActive(false);
		}
		dreamBlack.SetActive (false);
		// Only cutscene 3 scrolls; any other number leaves the target at 0 and never sets
		// cameraIsMoving.
		if (cutsceneNum == 3) {
			cameraScrollTarget =  -150;
		}
		// Only cutscene 1 gets the timed text intro; it starts GeneratePanels itself when it
		// finishes.
		if (cutsceneNum == 1) {
			StartCoroutine(DreamText());
		} else {
			StartCoroutine (GeneratePanels ());
		}
	}

	void FixedUpdate()
	{
		// Each fixed step lowers the camera 0.5 units along its own y axis, then compares its
		// world y with the target. For example, a drop from 0 to -150 takes 300 steps.
		if (cameraIsMoving) {
			cutsceneCamera.transform.Translate(new Vector3(0.0f, -0.5f, 0.0f));
			if (cutsceneCamera.transform.position.y <= cameraScrollTarget) {
				cameraIsMoving = false;
			}
		}
		// GetButton stays true on every step while the button is held. Each branch below is
		// reached repeatedly during one press, so each must hold up when repeated.
		if (Input.GetButton("Fire1") && !isNarrating)
		{
			//Skip Dialogue
			if (cutsceneComplete)
			{
				// The progression check comes first. A cutscene 5 watched with progression 0
				// therefore goes to RBRLoading, not to chapter select.
				if(gameData.GetComponent<GameData>().progression == 0)
				{
					Application.LoadLevel("RBRLoading");
				} else 
				if(cutsceneNum == 5)
				{
					// Only the chapter-select path records the current scene index before leaving.
					gameData.GetComponent<GameData>().previousScene = Application.loadedLevel;
					Application.LoadLevel("RBRChapterSelect");
				} else 
				if(cutsceneNum == 8)
				{
					Application.LoadLevel("RBRMainMenu");
				} else {
					Application.LoadLevel("RBRLoadout");
				}
			} else
			if (generatingPanels)
			{
				// A skip already under way has cleared generatingPanels, so a held tap starts it once.
				StartCoroutine(CompleteCutscene());
			}
		}
	}
	
	/// <summary>
	/// Intro timeline: black screen at 0 s, first text at 1 s, second text at 3 s, fade flag at 5
	/// s, and panels begin at 6 s. Fire1 is ignored throughout.
	/// </summary>
	IEnumerator DreamText()
	{
		isNarrating = true;
		dreamBlack.SetActive (true);
		yield return new WaitForSeconds(1f);
		dreamTexts[0].SetActive(true);
		yield return new WaitForSeconds(2f);
		dreamTexts[1].SetActive(true);
		yield return new WaitForSeconds(2f);
		// Sets isAnimating on the black overlay's AnimateAlpha; the animation itself belongs to
		// that component.
		dreamBlack.GetComponent<AnimateAlpha>().isAnimating = true;
		yield return new WaitForSeconds(1f);
		isNarrating = false;
		// Clearing isNarrating before this call makes the skip tap active as soon as panels start.
		StartCoroutine (GeneratePanels());
	}

	
	/// <summary>
	/// Spawns the current cutscene's panels in table order, waiting each panel's delay in between.
	/// Once the last delay ends, it flags completion and clears generatingPanels.
	/// </summary>
	IEnumerator GeneratePanels()
	{
		// On the cutscene 1 path, this removes the two texts DreamText turned on. Otherwise Start
		// has already hidden them.
		dreamTexts [0].SetActive (false);
		dreamTexts [1].SetActive (false);
		// The last index of the for loop clears generatingPanels, so with at least one panel the
		// body makes a single full pass. A skip clears the flag mid-pass, and the while ends once
		// that pass finishes.
		while (generatingPanels) {
			for (int i = 0; i < panelAmt; i++) {
				// Each of the seven true isPingPong cells has a branch below that picks its
				// prefab: (2,4)→0, (3,2)→1, (3,3)→2, (3,4)→3, (6,2)→4, (7,4)→5 and (7,8)→6. A
				// flagged cell with no branch spawns nothing but still waits its delay.
				if (isPingPong [cutsceneNum - 1, i]) {
					if (cutsceneNum == 2 && i + 1 == 4) {
						// The PanelAnimator values are written to the prefab itself, so the clone
						// made just after copies them. The prefab keeps whatever values were
						// written last.
						cutscenePanelPingPong [0].GetComponent<PanelAnimator> ().offsetX = panelOffsetX [cutsceneNum - 1, i];
						cutscenePanelPingPong [0].GetComponent<PanelAnimator> ().offsetY = panelOffsetY [cutsceneNum - 1, i];
						cutscenePanelPingPong [0].GetComponent<PanelAnimator> ().moveSpeed = panelMoveSpeed [cutsceneNum - 1, i];
						cutscenePanelPingPong [0].GetComponent<PanelAnimator> ().fadeInSpeed = panelFadeInSpeed [cutsceneNum - 1, i];
						// Checked after the fields are written. Once CompleteCutscene clears the
						// flag, this coroutine still walks the remaining indexes and waits their
						// delays, but spawns nothing more.
						if (generatingPanels) {
							Instantiate (cutscenePanelPingPong [0], panelPositions [cutsceneNum - 1, i], Quaternion.Euler (0, 0, 0));
						}
					} else if (cutsceneNum == 3 && i + 1 == 2) {
						cutscenePanelPingPong [1].GetComponent<PanelAnimator> ().offsetX = panelOffsetX [cutsceneNum - 1, i];
						cutscenePanelPingPong [1].GetComponent<PanelAnimator> ().offsetY = panelOffsetY [cutsceneNum - 1, i];
						cutscenePanelPingPong [1].GetComponent<PanelAnimator> ().moveSpeed = panelMoveSpeed [cutsceneNum - 1, i];
						cutscenePanelPingPong [1].GetComponent<PanelAnimator> ().fadeInSpeed = panelFadeInSpeed [cutsceneNum - 1, i];
						if (generatingPanels) {
							Instantiate (cutscenePanelPingPong [1], panelPositions [cutsceneNum - 1, i], Quaternion.Euler (0, 0, 0));
						}
					} else if (cutsceneNum == 3 && i + 1 == 3) {
						cutscenePanelPingPong [2].GetComponent<PanelAnimator> ().offsetX = panelOffsetX [cutsceneNum - 1, i];
						cutscenePanelPingPong [2].GetComponent<PanelAnimator> ().offsetY = panelOffsetY [cutsceneNum - 1, i];
						cutscenePanelPingPong [2].GetComponent<PanelAnimator> ().moveSpeed = panelMoveSpeed [cutsceneNum - 1, i];
						cutscenePanelPingPong [2].GetComponent<PanelAnimator> ().fadeInSpeed = panelFadeInSpeed [cutsceneNum - 1, i];
						if (generatingPanels) {
							Instantiate (cutscenePanelPingPong [2], panelPositions [cutsceneNum - 1, i], Quaternion.Euler (0, 0, 0));
						}
					} else if (cutsceneNum == 3 && i + 1 == 4) {
						cutscenePanelPingPong [3].GetComponent<PanelAnimator> ().offsetX = panelOffsetX [cutsceneNum - 1, i];
						cutscenePanelPingPong [3].GetComponent<PanelAnimator> ().offsetY = panelOffsetY [cutsceneNum - 1, i];
						cutscenePanelPingPong [3].GetComponent<PanelAnimator> ().moveSpeed = panelMoveSpeed [cutsceneNum - 1, i];
						cutscenePanelPingPong [3].GetComponent<PanelAnimator> ().fadeInSpeed = panelFadeInSpeed [cutsceneNum - 1, i];
						if (generatingPanels) {
							Instantiate (cutscenePanelPingPong [3], panelPositions [cutsceneNum - 1, i], Quaternion.Euler (0, 0, 0));
						}
					} else if (cutsceneNum == 6 && i + 1 == 2) {
						cutscenePanelPingPong [4].GetComponent<PanelAnimator> ().offsetX = panelOffsetX [cutsceneNum - 1, i];
						cutscenePanelPingPong [4].GetComponent<PanelAnimator> ().offsetY = panelOffsetY [cutsceneNum - 1, i];
						cutscenePanelPingPong [4].GetComponent<PanelAnimator> ().moveSpeed = panelMoveSpeed [cutsceneNum - 1, i];
						cutscenePanelPingPong [4].GetComponent<PanelAnimator> ().fadeInSpeed = panelFadeInSpeed [cutsceneNum - 1, i];
						if (generatingPanels) {
							Instantiate (cutscenePanelPingPong [4], panelPositions [cutsceneNum - 1, i], Quaternion.Euler (0, 0, 0));
						}
					} else if (cutsceneNum == 7 && i + 1 == 4) {
						cutscenePanelPingPong [5].GetComponent<PanelAnimator> ().offsetX = panelOffsetX [cutsceneNum - 1, i];
						cutscenePanelPingPong [5].GetComponent<PanelAnimator> ().offsetY = panelOffsetY [cutsceneNum - 1, i];
						cutscenePanelPingPong [5].GetComponent<PanelAnimator> ().moveSpeed = panelMoveSpeed [cutsceneNum - 1, i];
						cutscenePanelPingPong [5].GetComponent<PanelAnimator> ().fadeInSpeed = panelFadeInSpeed [cutsceneNum - 1, i];
						if (generatingPanels) {
							Instantiate (cutscenePanelPingPong [5], panelPositions [cutsceneNum - 1, i], Quaternion.Euler (0, 0, 0));
						}
					} else if (cutsceneNum == 7 && i + 1 == 8) {
						cutscenePanelPingPong [6].GetComponent<PanelAnimator> ().offsetX = panelOffsetX [cutsceneNum - 1, i];
						cutscenePanelPingPong [6].GetComponent<PanelAnimator> ().offsetY = panelOffsetY [cutsceneNum - 1, i];
						cutscenePanelPingPong [6].GetComponent<PanelAnimator> ().moveSpeed = panelMoveSpeed [cutsceneNum - 1, i];
						cutscenePanelPingPong [6].GetComponent<PanelAnimator> ().fadeInSpeed = panelFadeInSpeed [cutsceneNum - 1, i];
						if (generatingPanels) {
							Instantiate (cutscenePanelPingPong [6], panelPositions [cutsceneNum - 1, i], Quaternion.Euler (0, 0, 0));
						}
					}
				} else {
					// The sprite is looked up by cutscene number and one-based panel number. For
					// example, cutscene 4 with i = 2 gives "cutscene4_3".
					cutscenePanel.GetComponent<tk2dSprite> ().spriteId = cutscenePanel.GetComponent<tk2dSprite> ().GetSpriteIdByName ("cutscene" + cutsceneNum + "_" + (i + 1));
					cutscenePanel.GetComponent<PanelAnimator> ().offsetX = panelOffsetX [cutsceneNum - 1, i];
					cutscenePanel.GetComponent<PanelAnimator> ().offsetY = panelOffsetY [cutsceneNum - 1, i];
					cutscenePanel.GetComponent<PanelAnimator> ().moveSpeed = panelMoveSpeed [cutsceneNum - 1, i];
					cutscenePanel.GetComponent<PanelAnimator> ().fadeInSpeed = panelFadeInSpeed [cutsceneNum - 1, i];
					if (generatingPanels) {
						Instantiate (cutscenePanel, panelPositions [cutsceneNum - 1, i], Quaternion.Euler (0, 0, 0));
					}
				}

				// The wait comes after the spawn, so a panel's delay is the gap before the next
				// one. Cutscene 2 waits 0.25, 2, 1, 2, 2, 2 and 1 s, which is 10.25 s from its
				// first panel to completion.
				yield return new WaitForSeconds(panelDelay[cutsceneNum - 1, i]);
				
				// Skipped if a skip has already set cutsceneComplete, so touchToSkip is not turned
				// on a second time.
				if (i == panelAmt - 1 && !cutsceneComplete)
				{
					cutsceneComplete = true;
					touchToSkip.SetActive(true);
				}

				// In cutscene 3, the scroll begins after the fourth panel's 2 s delay. FixedUpdate
				// then stops it at y -150.
				if (cutsceneNum == 3 && i == 3) {
					Debug.Log ("Moving Camera");
					cameraIsMoving = true;
				}
				
				// Clearing the flag here ends the while loop, and after this a tap no longer
				// starts CompleteCutscene.
				if (i == panelAmt - 1) {
					generatingPanels = false;
				}
			}
		}
	}

	/// <summary>
	/// Finishes the cutscene at once. It clears generatingPanels, sends DestroyPanels, and spawns
	/// the whole panel set in one frame.
	/// </summary>
	IEnumerator CompleteCutscene()
	{
		// Cleared first so the running GeneratePanels stops spawning, and so FixedUpdate does not
		// start this coroutine again while Fire1 stays held.
		generatingPanels = false;
		// Sends the DestroyPanels message through Messenger before the full set of panels is
		// spawned.
		Messenger.Broadcast("DestroyPanels");
		// Same order and same positions as GeneratePanels, with no delays, so every panel is
		// created before the first yield below.
		for (int i = 0; i < panelAmt; i++) {
			// Flagged panels keep their table offsets and speeds, and use the same prefab mapping
			// as in GeneratePanels.
			if (isPingPong[cutsceneNum - 1, i]) {
				if(cutsceneNum == 2 && i + 1 == 4) {
					cutscenePanelPingPong[0].GetComponent<PanelAnimator> ().offsetX = panelOffsetX [cutsceneNum - 1, i];
					cutscenePanelPingPong[0].GetComponent<PanelAnimator> ().offsetY = panelOffsetY [cutsceneNum - 1, i];
					cutscenePanelPingPong[0].GetComponent<PanelAnimator> ().moveSpeed = panelMoveSpeed [cutsceneNum - 1, i];
					cutscenePanelPingPong[0].GetComponent<PanelAnimator> ().fadeInSpeed = panelFadeInSpeed [cutsceneNum - 1, i];
					Instantiate(cutscenePanelPingPong[0], panelPositions[cutsceneNum - 1,i], Quaternion.Euler(0,0,0));
				} else
				if(cutsceneNum == 3 && i + 1 == 2) {
					cutscenePanelPingPong[1].GetComponent<PanelAnimator> ().offsetX = panelOffsetX [cutsceneNum - 1, i];
					cutscenePanelPingPong[1].GetComponent<PanelAnimator> ().offsetY = panelOffsetY [cutsceneNum - 1, i];
					cutscenePanelPingPong[1].GetComponent<PanelAnimator> ().moveSpeed = panelMoveSpeed [cutsceneNum - 1, i];
					cutscenePanelPingPong[1].GetComponent<PanelAnimator> ().fadeInSpeed = panelFadeInSpeed [cutsceneNum - 1, i];
					Instantiate(cutscenePanelPingPong[1], panelPositions[cutsceneNum - 1, i], Quaternion.Euler(0,0,0));
				} else
				if(cutsceneNum == 3 && i + 1 == 3) {
					cutscenePanelPingPong[2].GetComponent<PanelAnimator> ().offsetX = panelOffsetX [cutsceneNum - 1, i];
					cutscenePanelPingPong[2].GetComponent<PanelAnimator> ().offsetY = panelOffsetY [cutsceneNum - 1, i];
					cutscenePanelPingPong[2].GetComponent<PanelAnimator> ().moveSpeed = panelMoveSpeed [cutsceneNum - 1, i];
					cutscenePanelPingPong[2].GetComponent<PanelAnimator> ().fadeInSpeed = panelFadeInSpeed [cutsceneNum - 1, i];
					Instantiate(cutscenePanelPingPong[2], panelPositions[cutsceneNum - 1, i], Quaternion.Euler(0,0,0));
				} else
				if(cutsceneNum == 3 && i + 1 == 4) {
					cutscenePanelPingPong[3].GetComponent<PanelAnimator> ().offsetX = panelOffsetX [cutsceneNum - 1, i];
					cutscenePanelPingPong[3].GetComponent<PanelAnimator> ().offsetY = panelOffsetY [cutsceneNum - 1, i];
					cutscenePanelPingPong[3].GetComponent<PanelAnimator> ().moveSpeed = panelMoveSpeed [cutsceneNum - 1, i];
					cutscenePanelPingPong[3].GetComponent<PanelAnimator> ().fadeInSpeed = panelFadeInSpeed [cutsceneNum - 1, i];
					Instantiate(cutscenePanelPingPong[3], panelPositions[cutsceneNum - 1, i], Quaternion.Euler(0,0,0));
				} else
				if(cutsceneNum == 6 && i + 1 == 2) {
					cutscenePanelPingPong[4].GetComponent<PanelAnimator> ().offsetX = panelOffsetX [cutsceneNum - 1, i];
					cutscenePanelPingPong[4].GetComponent<PanelAnimator> ().offsetY = panelOffsetY [cutsceneNum - 1, i];
					cutscenePanelPingPong[4].GetComponent<PanelAnimator> ().moveSpeed = panelMoveSpeed [cutsceneNum - 1, i];
					cutscenePanelPingPong[4].GetComponent<PanelAnimator> ().fadeInSpeed = panelFadeInSpeed [cutsceneNum - 1, i];
					Instantiate(cutscenePanelPingPong[4], panelPositions[cutsceneNum - 1, i], Quaternion.Euler(0,0,0));
				} else
				if(cutsceneNum == 7 && i + 1 == 4) {
					cutscenePanelPingPong[5].GetComponent<PanelAnimator> ().offsetX = panelOffsetX [cutsceneNum - 1, i];
					cutscenePanelPingPong[5].GetComponent<PanelAnimator> ().offsetY = panelOffsetY [cutsceneNum - 1, i];
					cutscenePanelPingPong[5].GetComponent<PanelAnimator> ().moveSpeed = panelMoveSpeed [cutsceneNum - 1, i];
					cutscenePanelPingPong[5].GetComponent<PanelAnimator> ().fadeInSpeed = panelFadeInSpeed [cutsceneNum - 1, i];
					Instantiate(cutscenePanelPingPong[5], panelPositions[cutsceneNum - 1, i], Quaternion.Euler(0,0,0));
				} else
				if(cutsceneNum == 7 && i + 1 == 8) {
					cutscenePanelPingPong[6].GetComponent<PanelAnimator> ().offsetX = panelOffsetX [cutsceneNum - 1, i];
					cutscenePanelPingPong[6].GetComponent<PanelAnimator> ().offsetY = panelOffsetY [cutsceneNum - 1, i];
					cutscenePanelPingPong[6].GetComponent<PanelAnimator> ().moveSpeed = panelMoveSpeed [cutsceneNum - 1, i];
					cutscenePanelPingPong[6].GetComponent<PanelAnimator> ().fadeInSpeed = panelFadeInSpeed [cutsceneNum - 1, i];
					Instantiate(cutscenePanelPingPong[6], panelPositions[cutsceneNum - 1, i], Quaternion.Euler(0,0,0));
				}
			} else{
				cutscenePanel.GetComponent<tk2dSprite>().spriteId = cutscenePanel.GetComponent<tk2dSprite>().GetSpriteIdByName("cutscene" + cutsceneNum + "_" + (i+1));
				// Ordinary panels get zero offsets and zero move speed, and a fade-in speed of 50,
				// the largest value in the fade-in table.
				cutscenePanel.GetComponent<PanelAnimator>().offsetX = 0;
				cutscenePanel.GetComponent<PanelAnimator>().offsetY = 0;
				cutscenePanel.GetComponent<PanelAnimator>().moveSpeed = 0;
				cutscenePanel.GetComponent<PanelAnimator>().fadeInSpeed = 50;
				Instantiate(cutscenePanel, panelPositions[cutsceneNum - 1,i], Quaternion.Euler(0,0,0));
			}
		}
		// Snaps the camera to the scroll target while keeping its x and z, so a skipped cutscene 3
		// ends on the same view as a full scroll.
		if (cutsceneNum == 3) {
			cutsceneCamera.transform.position = new Vector3(cutsceneCamera.transform.position.x, cameraScrollTarget,
			                                                cutsceneCamera.transform.position.z);
		}
		// cutsceneComplete is set only after this 0.1 s wait and the skipping tap's release, and
		// only then can input load the next scene.
		yield return new WaitForSeconds(0.1f);
		while (Input.GetButton("Fire1")) yield return null;
		cutsceneComplete = true;
		touchToSkip.SetActive(true);
	}

	/// <summary>
	/// Sets the panel count for the current cutscene. Each count equals the number of cells filled
	/// in that cutscene's row, from 9 for cutscene 1 to 17 for cutscene 9.
	/// </summary>
	void GetPanelAmount()
	{
		// A number outside 1 to 9 matches no case and leaves panelAmt at its previous value.
		switch(cutsceneNum)
		{
			case 1:
				panelAmt = 9;
				break;
			case 2:
				panelAmt = 7;
				break;
			case 3:
				panelAmt = 11;
				break;
			case 4:
				panelAmt = 8;
				break;
			case 5:
				panelAmt = 7;
				break;
			case 6:
				panelAmt = 9;
				break;
			case 7:
				panelAmt = 8;
				break;
			case 8:
				// Cutscene 8 reads table row 7, the row commented as Prologue.
				panelAmt = 3;
				break;
			case 9:
				// Seventeen panels fill every column of the 9 by 17 tables, so no cutscene can
				// have more without enlarging them.
				panelAmt = 17;
				break;
		}
	}

	/// <summary>
	/// Fills seven parallel 9 by 17 tables, one row per cutscene. Cells not assigned keep their
	/// defaults of a zero vector, 0 or false. Columns past a row's panelAmt are never read by
	/// either spawn loop.
	/// </summary>
	void InitiatePanelAttributes()
	{
		//<--PositionValues-->
		panelPositions = new Vector3[9,17];
		//Chapter 1
		panelPositions [0, 0] = new Vector3 (-70, 205, 0);
		// Several panels share or nearly share a neighbour's x and y and differ only in z, 0
		// against -1. Here panels 1 and 2 sit at (-70, 205) and (-70, 198).
		panelPositions [0, 1] = new Vector3 (-70, 198, -1);
		panelPositions [0, 2] = new Vector3 (105, 205, 0);

		panelPositions [0, 3] = new Vector3 (-75, 0, 0);
		panelPositions [0, 4] = new Vector3 (-62.5f, 10, -1);

		panelPositions [0, 5] = new Vector3 (95, 47.5f, 0);

		panelPositions [0, 6] = new Vector3 (95, -90, 0);

		panelPositions [0, 7] = new Vector3 (0, -210, 0);

		panelPositions [0, 8] = new Vector3 (70, -220, -1);
		//Chapter 2
		panelPositions [1, 0] = new Vector3 (0, 180, 0);
		// Panels 6 and 7 of cutscene 2 (see 340 and 341) share (0, -150) and differ only in z.
		panelPositions [1, 1] = new Vector3 (0, 168, -1);

		panelPositions [1, 2] = new Vector3 (-67.5f, 30, 0);
		panelPositions [1, 3] = new Vector3 (-30, 10, -1);

		panelPositions [1, 4] = new Vector3 (82.5f, 30, 0);
		panelPositions [1, 5] = new Vector3 (0, -150, 0);
		panelPositions [1, 6] = new Vector3 (0, -150, -1);

		//Chapter 3
		panelPositions [2, 0] = new Vector3 (0, 205, 0);
		// Cutscene 3's panels range from y 280.5 down to y -360, the widest vertical spread of any
		// row. It is also the only cutscene that scrolls the camera, down to -150.
		panelPositions [2, 1] = new Vector3 (-100, 257.5f, -1);
		panelPositions [2, 2] = new Vector3 (-52.5f, 280.5f, -1);

		panelPositions [2, 3] = new Vector3 (-65, 228, -1);
		panelPositions [2, 4] = new Vector3 (0, 20, 0);

		panelPositions [2, 5] = new Vector3 (-90, -127.5f, 0);
		panelPositions [2, 6] = new Vector3 (-90, -225, 0);
		panelPositions [2, 7] = new Vector3 (-100, -225, -1);

		panelPositions [2, 8] = new Vector3 (85, -165, 0);
		panelPositions [2, 9] = new Vector3 (85, -165, -1);

		panelPositions [2, 10] = new Vector3 (0, -360, 0);
		//Chapter 4
		panelPositions [3, 0] = new Vector3 (0, 205, 0);
		panelPositions [3, 1] = new Vector3 (-120, 205, -1);
		
		panelPositions [3, 2] = new Vector3 (-90, 60, 0);
		
		panelPositions [3, 3] = new Vector3 (50, 93.5f, 0);
		panelPositions [3, 4] = new Vector3 (120, 93.5f, 0);
		
		panelPositions [3, 5] = new Vector3 (38, 25, 0);
		panelPositions [3, 6] = new Vector3 (127.5f, 25, 0);
		panelPositions [3, 7] = new Vector3 (0, -113.0f, 0);
		
		//Chapter 5
		panelPositions [4, 0] = new Vector3 (0, 205, 0);
		panelPositions [4, 1] = new Vector3 (50, 240, -1);
		
		panelPositions [4, 2] = new Vector3 (-83, 55, 0);
		panelPositions [4, 3] = new Vector3 (92, 55, 0);
		
		panelPositions [4, 4] = new Vector3 (0, -115, 0);
		panelPositions [4, 5] = new Vector3 (0, -145, -1);
		
		panelPositions [4, 6] = new Vector3 (-110, -40, -1);

		//Chapter 6
		panelPositions [5,0] = new Vector3(-50, 150, 0);
		panelPositions [5,1] = new Vector3(-50, 150, -1);
		
		panelPositions [5,2] = new Vector3(108, 200, 0);
		
		panelPositions [5,3] = new Vector3(95, 100, 0);
		panelPositions [5,4] = new Vector3(93, 92, -1);
		
		panelPositions [5,5] = new Vector3(-80, -20, 0);
		
		panelPositions [5,6] = new Vector3(90, -20, 0);
		panelPositions [5,7] = new Vector3(100, -20, -1);
		
		panelPositions [5,8] = new Vector3(0, -165, 0);

		//Chapter 7
		panelPositions [6,0] = new Vector3(0, 170, 0);
		panelPositions [6,1] = new Vector3(20, 210, -1);
		
		panelPositions [6,2] = new Vector3(-97, 20, 0);
		panelPositions [6,3] = new Vector3(-77, 23, -1);
		
		panelPositions [6,4] = new Vector3(-90, -70, 0);
		
		panelPositions [6,5] = new Vector3(-82, -173, 0);
		
		panelPositions [6,6] = new Vector3(70, -80, 0);
		panelPositions [6,7] = new Vector3(30, -70, -1);
		
		//Prologue
		panelPositions [7,0] = new Vector3(0, 0, 0);
		
		// The only entry with z -2; every other position uses 0 or -1.
		panelPositions [7,1] = new Vector3(-50, 80, -2);
		
		panelPositions [7,2] = new Vector3(30, -70, -1);

		//Ending
		panelPositions [8,0] = new Vector3(-100, 120, 0);
		// Row 8 is read when cutsceneNum is 9. All 17 of its columns are filled, matching panelAmt
		// 17.
		panelPositions [8,1] = new Vector3(-84, 110, -1);
		
		panelPositions [8,2] = new Vector3(90, 122.5f, 0);
		
		panelPositions [8,3] = new Vector3(-80, -50, 0);
		panelPositions [8,4] = new Vector3(-80,  -45, -1);
		
		panelPositions [8,5] = new Vector3(110, -50, 0);
		panelPositions [8,6] = new Vector3(135, -45, -1);
		panelPositions [8,7] = new Vector3(65,  -72.5f, -1);
		
		panelPositions [8,8] = new Vector3(-125, -220, 0);
		panelPositions [8,9] = new Vector3(-135, -245, -1);
		
		panelPositions [8,10] = new Vector3(-10, -220, 0);
		panelPositions [8,11] = new Vector3(7, -215, -1);
		panelPositions [8,12] = new Vector3(-22.5f, -270, -1);
		
		panelPositions [8,13] = new Vector3(112.5f, -160, 0);
		panelPositions [8,14] = new Vector3(112.5f, -162.5f, -1);
		
		panelPositions [8,15] = new Vector3(112.5f, -260, 0);
		panelPositions [8,16] = new Vector3(110, -260, -1);

		//OffsetXvalues
		panelOffsetX = new float[9,17];
		//Chapter 1
		panelOffsetX [0, 0] = 0;
		// Copied into PanelAnimator.offsetX for each panel as it spawns. Values in this table
		// range from -150 to 150.
		panelOffsetX [0, 1] = 40;
		panelOffsetX [0, 2] = 150;
		
		panelOffsetX [0, 3] = -150;
		panelOffsetX [0, 4] = 0;
		
		panelOffsetX [0, 5] = 0;
		
		panelOffsetX [0, 6] = 0;
		
		panelOffsetX [0, 7] = 0;
		
		panelOffsetX [0, 8] = -100;
		
		//Chapter 2
		panelOffsetX [1, 0] = 0;
		panelOffsetX [1, 1] = -30;
		
		panelOffsetX [1, 2] = -150;
		panelOffsetX [1, 3] = 0;
		
		panelOffsetX [1, 4] = 150;
		
		panelOffsetX [1, 5] = 0;
		panelOffsetX [1, 6] = 0;

		//Chapter 3
		panelOffsetX [2, 0] = 0;
		panelOffsetX [2, 1] = 0;
		panelOffsetX [2, 2] = 0;
		
		panelOffsetX [2, 3] = 0;
		panelOffsetX [2, 4] = 0;
		
		panelOffsetX [2, 5] = 0;
		panelOffsetX [2, 6] = 0;
		panelOffsetX [2, 7] = 20;
		
		panelOffsetX [2, 8] = 150;
		panelOffsetX [2, 9] = 0;
		
		panelOffsetX [2, 10] = 0;
		//Chapter 4
		panelOffsetX [3, 0] = 0;
		panelOffsetX [3, 1] = 50;
		
		panelOffsetX [3, 2] = 0;
		panelOffsetX [3, 3] = -50;
		panelOffsetX [3, 4] = 50;
		panelOffsetX [3, 5] = -50;
		
		panelOffsetX [3, 6] = 50;
		panelOffsetX [3, 7] = 0;

		//Chapter 5
		panelOffsetX [4, 0] = 0;
		panelOffsetX [4, 1] = 0;
		
		panelOffsetX [4, 2] = 0;
		panelOffsetX [4, 3] = 0;
		
		panelOffsetX [4, 4] = 0;
		panelOffsetX [4, 5] = 0;
		
		panelOffsetX [4, 6] = 30;

		//Chapter 6
		panelOffsetX [5,0] = -30;
		panelOffsetX [5,1] = 0;
		
		panelOffsetX [5,2] = 30;
		
		panelOffsetX [5,3] = 30;
		panelOffsetX [5,4] = 20;
		
		panelOffsetX [5,5] = -30;
		
		panelOffsetX [5,6] = 30;
		panelOffsetX [5,7] = -20;
		
		panelOffsetX [5,8] = 0;

		//Chapter 7
		panelOffsetX [6,0] = 0;
		panelOffsetX [6,1] = 0;
		
		panelOffsetX [6,2] = -30;
		panelOffsetX [6,3] = 0;
		
		panelOffsetX [6,4] = -30;
		panelOffsetX [6,5] = -30;
		
		panelOffsetX [6,6] = 30;
		panelOffsetX [6,7] = 0;

		//Prologue
		panelOffsetX [7,0] = 0;
		
		panelOffsetX [7,1] = 30;
		
		panelOffsetX [7,2] = 0;

		//Ending
		panelOffsetX [8,0] = -30;
		panelOffsetX [8,1] = 20;
		
		panelOffsetX [8,2] = 0;
		
		panelOffsetX [8,3] = -30;
		panelOffsetX [8,4] = 0;
		
		panelOffsetX [8,5] = 30;
		panelOffsetX [8,6] = -10;
		panelOffsetX [8,7] = -10;
		
		panelOffsetX [8,8] = 0;
		panelOffsetX [8,9] = 0;
		
		panelOffsetX [8,10] = 0;
		panelOffsetX [8,11] = 0;
		panelOffsetX [8,12] = 0;
		
		panelOffsetX [8,13] = 0;
		panelOffsetX [8,14] = 0;
		
		panelOffsetX [8,15] = 0;
		panelOffsetX [8,16] = 0;

		//OffsetYvalues
		panelOffsetY = new float[9,17];
		//Chapter 1
		panelOffsetY [0, 0] = 0;
		// Copied into PanelAnimator.offsetY. Most entries are 0; the non-zero ones range from -150
		// to 30.
		panelOffsetY [0, 1] = 0;
		panelOffsetY [0, 2] = 0;
		
		panelOffsetY [0, 3] = 0;
		panelOffsetY [0, 4] = 0;
		
		panelOffsetY [0, 5] = 0;
		
		panelOffsetY [0, 6] = 0;
		
		panelOffsetY [0, 7] = 0;
		
		panelOffsetY [0, 8] = 0;
		//Chapter 2
		panelOffsetY [1, 0] = 0;
		panelOffsetY [1, 1] = 0;
		
		panelOffsetY [1, 2] = 0;
		panelOffsetY [1, 3] = 0;
		
		panelOffsetY [1, 4] = 0;
		
		panelOffsetY [1, 5] = -150;
		panelOffsetY [1, 6] = 0;

		//Chapter 3
		panelOffsetY [2, 0] = 0;
		panelOffsetY [2, 1] = 0;
		panelOffsetY [2, 2] = 0;
		
		panelOffsetY [2, 3] = 0;
		panelOffsetY [2, 4] = 0;
		
		panelOffsetY [2, 5] = 0;
		panelOffsetY [2, 6] = 0;
		panelOffsetY [2, 7] = 0;
		
		panelOffsetY [2, 8] = 0;
		panelOffsetY [2, 9] = 0;
		
		panelOffsetY [2, 10] = 0;
		//Chapter 4
		panelOffsetY [3, 0] = 0;
		panelOffsetY [3, 1] = 0;
		
		panelOffsetY [3, 2] = -150;
		panelOffsetY [3, 3] = 0;
		panelOffsetY [3, 4] = 0;
		panelOffsetY [3, 5] = 0;
		
		panelOffsetY [3, 6] = 0;
		panelOffsetY [3, 7] = -150;

		//Chapter 5
		panelOffsetY [4, 0] = 0;
		panelOffsetY [4, 1] = 0;
		
		panelOffsetY [4, 2] = 0;
		panelOffsetY [4, 3] = 0;
		
		panelOffsetY [4, 4] = 0;
		panelOffsetY [4, 5] = 10;
		
		panelOffsetY [4, 6] = -30;

		//Chapter 6
		panelOffsetY [5,0] = 0;
		panelOffsetY [5,1] = 0;
		
		panelOffsetY [5,2] = 0;
		
		panelOffsetY [5,3] = 0;
		panelOffsetY [5,4] = 20;
		
		panelOffsetY [5,5] = 0;
		
		panelOffsetY [5,6] = 0;
		panelOffsetY [5,7] = -10;
		
		panelOffsetY [5,8] = -30;

		//Chapter 7
		panelOffsetY [6,0] = 30;
		panelOffsetY [6,1] = -20;
		
		panelOffsetY [6,2] = 0;
		panelOffsetY [6,3] = 0;
		
		panelOffsetY [6,4] = 0;
		panelOffsetY [6,5] = 0;
		
		panelOffsetY [6,6] = 0;
		panelOffsetY [6,7] = 0;

		//Prologue
		panelOffsetY [7,0] = 0;
		
		panelOffsetY [7,1] = -20;
		
		panelOffsetY [7,2] = 0;
		

		//Ending
		panelOffsetY [8,0] = 0;
		panelOffsetY [8,1] = 0;
		
		panelOffsetY [8,2] = 0;
		
		panelOffsetY [8,3] = 0;
		panelOffsetY [8,4] = 0;
		
		panelOffsetY [8,5] = 0;
		panelOffsetY [8,6] = 0;
		panelOffsetY [8,7] = 0;
		
		panelOffsetY [8,8] = -20;
		panelOffsetY [8,9] = 0;
		
		panelOffsetY [8,10] = 0;
		panelOffsetY [8,11] = 0;
		panelOffsetY [8,12] = 0;
		
		panelOffsetY [8,13] = -20;
		panelOffsetY [8,14] = 0;
		
		panelOffsetY [8,15] = 0;
		panelOffsetY [8,16] = 0;

		//Speedvalues
		panelMoveSpeed = new float[9,17];
		//Chapter 1
		panelMoveSpeed [0,0] = 150;
		// Copied into PanelAnimator.moveSpeed. Values range from 0 to 150, and a skip overrides
		// them with 0 for ordinary panels.
		panelMoveSpeed [0,1] = 25;
		panelMoveSpeed [0,2] = 150;
		
		panelMoveSpeed [0,3] = 150;
		panelMoveSpeed [0,4] = 150;
		
		panelMoveSpeed [0,5] = 150;
		
		panelMoveSpeed [0,6] = 150;
		
		panelMoveSpeed [0,7] = 150;
		
		panelMoveSpeed [0,8] = 150;

		//Chapter 2
		panelMoveSpeed [1,0] = 150;
		panelMoveSpeed [1,1] = 50;
		
		panelMoveSpeed [1,2] = 150;
		panelMoveSpeed [1,3] = 150;
		
		panelMoveSpeed [1,4] = 150;
		
		panelMoveSpeed [1,5] = 150;
		panelMoveSpeed [1,6] = 150;
		
		//Chapter 3
		panelMoveSpeed [2,0] = 0;
		// Every panel of cutscene 3 has move speed 0 except panels 8 and 9, which use 10 and 150.
		panelMoveSpeed [2,1] = 0;
		panelMoveSpeed [2,2] = 0;
		
		panelMoveSpeed [2,3] = 0;
		panelMoveSpeed [2,4] = 0;
		
		panelMoveSpeed [2,5] = 0;
		panelMoveSpeed [2,6] = 0;
		panelMoveSpeed [2,7] = 10;
		
		panelMoveSpeed [2,8] = 150;
		panelMoveSpeed [2,9] = 0;
		
		panelMoveSpeed [2,10] = 0;
		//Chapter 4
		panelMoveSpeed [3,0] = 0;
		panelMoveSpeed [3,1] = 150;
		
		panelMoveSpeed [3,2] = 150;
		panelMoveSpeed [3,3] = 150;
		panelMoveSpeed [3,4] = 150;
		
		panelMoveSpeed [3,5] = 150;
		panelMoveSpeed [3,6] = 150;
		panelMoveSpeed [3,7] = 150;

		//Chapter 5
		panelMoveSpeed [4,0] = 0;
		panelMoveSpeed [4,1] = 0;
		
		panelMoveSpeed [4,2] = 0;
		panelMoveSpeed [4,3] = 0;
		
		panelMoveSpeed [4,4] = 0;
		panelMoveSpeed [4,5] = 50;
		
		panelMoveSpeed [4,6] = 150;

		//Chapter 6
		panelMoveSpeed [5,0] = 50;
		panelMoveSpeed [5,1] = 0;
		
		panelMoveSpeed [5,2] = 50;
		
		panelMoveSpeed [5,3] = 50;
		panelMoveSpeed [5,4] = 25;
		
		panelMoveSpeed [5,5] = 50;
		
		panelMoveSpeed [5,6] = 50;
		panelMoveSpeed [5,7] = 25;
		
		panelMoveSpeed [5,8] = 50;

		//Chapter 7
		panelMoveSpeed [6,0] = 50;
		panelMoveSpeed [6,1] = 20;
		
		panelMoveSpeed [6,2] = 50;
		panelMoveSpeed [6,3] = 0;
		
		panelMoveSpeed [6,4] = 50;
		panelMoveSpeed [6,5] = 50;
		
		panelMoveSpeed [6,6] = 20;
		panelMoveSpeed [6,7] = 0;

		//Prologue
		panelMoveSpeed [7,0] = 0;
		
		panelMoveSpeed [7,1] = 20;
		
		panelMoveSpeed [7,2] = 0;

		//Ending
		panelMoveSpeed [8,0] = 150;
		panelMoveSpeed [8,1] = 150;
		
		panelMoveSpeed [8,2] = 150;
		
		panelMoveSpeed [8,3] = 150;
		panelMoveSpeed [8,4] = 150;
		
		panelMoveSpeed [8,5] = 150;
		panelMoveSpeed [8,6] = 100;
		panelMoveSpeed [8,7] = 100;
		
		panelMoveSpeed [8,8] = 150;
		panelMoveSpeed [8,9] = 150;
		
		panelMoveSpeed [8,10] = 150;
		panelMoveSpeed [8,11] = 150;
		panelMoveSpeed [8,12] = 150;
		
		panelMoveSpeed [8,13] = 150;
		panelMoveSpeed [8,14] = 150;
		
		panelMoveSpeed [8,15] = 150;
		panelMoveSpeed [8,16] = 150;

		//FadeInSpeed
		panelFadeInSpeed = new float[9,17];
		//Chapter 1
		panelFadeInSpeed [0,0] = 2;
		// Copied into PanelAnimator.fadeInSpeed. Only the values 2, 10 and 50 appear, and a skip
		// uses 50 for ordinary panels.
		panelFadeInSpeed [0,1] = 10;
		panelFadeInSpeed [0,2] = 2;
		
		panelFadeInSpeed [0,3] = 2;
		panelFadeInSpeed [0,4] = 50;
		
		panelFadeInSpeed [0,5] = 2;
		
		panelFadeInSpeed [0,6] = 2;
		
		panelFadeInSpeed [0,7] = 2;
		
		panelFadeInSpeed [0,8] = 10;

		//Chapter 2
		panelFadeInSpeed [1,0] = 2;
		panelFadeInSpeed [1,1] = 10;
		
		panelFadeInSpeed [1,2] = 2;
		panelFadeInSpeed [1,3] = 10;
		
		panelFadeInSpeed [1,4] = 2;
		
		panelFadeInSpeed [1,5] = 2;
		panelFadeInSpeed [1,6] = 50;
		
		//Chapter 3
		panelFadeInSpeed [2,0] = 10;
		panelFadeInSpeed [2,1] = 10;
		panelFadeInSpeed [2,2] = 10;
		
		panelFadeInSpeed [2,3] = 10;
		panelFadeInSpeed [2,4] = 10;
		
		panelFadeInSpeed [2,5] = 10;
		panelFadeInSpeed [2,6] = 10;
		panelFadeInSpeed [2,7] = 50;
		
		panelFadeInSpeed [2,8] = 10;
		panelFadeInSpeed [2,9] = 50;
		
		panelFadeInSpeed [2,10] = 10;
		//Chapter 4
		panelFadeInSpeed [3,0] = 10;
		panelFadeInSpeed [3,1] = 50;
		
		panelFadeInSpeed [3,2] = 10;
		panelFadeInSpeed [3,3] = 10;
		panelFadeInSpeed [3,4] = 10;
		
		panelFadeInSpeed [3,5] = 10;
		panelFadeInSpeed [3,6] = 10;
		panelFadeInSpeed [3,7] = 10;

		//Chapter 5
		panelFadeInSpeed [4,0] = 10;
		panelFadeInSpeed [4,1] = 10;
		
		panelFadeInSpeed [4,2] = 10;
		panelFadeInSpeed [4,3] = 10;
		
		panelFadeInSpeed [4,4] = 10;
		panelFadeInSpeed [4,5] = 2;
		
		panelFadeInSpeed [4,6] = 50;

		//Chapter 6
		panelFadeInSpeed [5,0] = 10;
		panelFadeInSpeed [5,1] = 2;
		
		panelFadeInSpeed [5,2] = 2;
		
		panelFadeInSpeed [5,3] = 10;
		panelFadeInSpeed [5,4] = 2;
		
		panelFadeInSpeed [5,5] = 2;
		panelFadeInSpeed [5,6] = 10;
		
		panelFadeInSpeed [5,7] = 2;
		
		panelFadeInSpeed [5,8] = 2;

		//Chapter 7
		panelFadeInSpeed [6,0] = 2;
		panelFadeInSpeed [6,1] = 2;
		
		panelFadeInSpeed [6,2] = 2;
		panelFadeInSpeed [6,3] = 10;
		
		panelFadeInSpeed [6,4] = 2;
		panelFadeInSpeed [6,5] = 2;
		
		panelFadeInSpeed [6,6] = 2;
		panelFadeInSpeed [6,7] = 10;

		//Prologue
		panelFadeInSpeed [7,0] = 2;
		panelFadeInSpeed [7,1] = 10;
		
		panelFadeInSpeed [7,2] = 50;

		//Ending
		panelFadeInSpeed [8,0] = 10;
		panelFadeInSpeed [8,1] = 10;
		
		panelFadeInSpeed [8,2] = 10;
		
		panelFadeInSpeed [8,3] = 10;
		panelFadeInSpeed [8,4] = 10;
		
		panelFadeInSpeed [8,5] = 10;
		panelFadeInSpeed [8,6] = 10;
		panelFadeInSpeed [8,7] = 10;
		
		panelFadeInSpeed [8,8] = 10;
		panelFadeInSpeed [8,9] = 10;
		
		panelFadeInSpeed [8,10] = 10;
		panelFadeInSpeed [8,11] = 10;
		panelFadeInSpeed [8,12] = 10;
		
		panelFadeInSpeed [8,13] = 10;
		panelFadeInSpeed [8,14] = 10;
		
		panelFadeInSpeed [8,15] = 10;
		panelFadeInSpeed [8,16] = 10;

		//PanelSpawnDelay
		panelDelay = new float[9,17];
		//Chapter 1
		panelDelay [0,0] = 0.25f;
		// Delays are in seconds and follow the spawn of the same panel. Row 0 sums to 14.5 s of
		// waiting for cutscene 1's nine panels.
		panelDelay [0,1] = 2;
		panelDelay [0,2] = 2;
		
		panelDelay [0,3] = 2;
		panelDelay [0,4] = 3;
		
		panelDelay [0,5] = 2;
		
		panelDelay [0,6] = 2;
		
		panelDelay [0,7] = 0.25f;
		
		panelDelay [0,8] = 1;

		//Chapter 2
		panelDelay [1,0] = 0.25f;
		panelDelay [1,1] = 2;
		panelDelay [1,2] = 1;
		
		panelDelay [1,3] = 2;
		panelDelay [1,4] = 2;
		
		panelDelay [1,5] = 2;
		panelDelay [1,6] = 1;

		//Chapter 3
		panelDelay [2,0] = 0.25f;
		// With zero delays on cutscene 3's panels 2 and 3, panels 2, 3 and 4 spawn with no timed
		// gap between them. The 2 s wait after panel 4 comes before the camera starts scrolling.
		panelDelay [2,1] = 0;
		panelDelay [2,2] = 0;
		
		panelDelay [2,3] = 2;
		panelDelay [2,4] = 2;
		
		panelDelay [2,5] = 2;
		
		panelDelay [2,6] = 0.25f;
		
		panelDelay [2,7] = 2;
		
		panelDelay [2,8] = 2;
		panelDelay [2,9] = 2;
		
		panelDelay [2,10] = 1;
		//Chapter 4
		panelDelay [3,0] = 0.25f;
		panelDelay [3,1] = 2;
		
		panelDelay [3,2] = 2;
		panelDelay [3,3] = 1;
		
		panelDelay [3,4] = 1;
		panelDelay [3,5] = 1;
		
		panelDelay [3,6] = 2;
		panelDelay [3,7] = 1;

		//Chapter 5
		panelDelay [4,0] = 1;
		panelDelay [4,1] = 2;
		
		panelDelay [4,2] = 2;
		panelDelay [4,3] = 2;
		
		panelDelay [4,4] = 0.25f;
		panelDelay [4,5] = 1;
		
		panelDelay [4,6] = 1;

		//Chapter 6
		panelDelay [5,0] = 0.5f;
		panelDelay [5,1] = 2;
		
		panelDelay [5,2] = 1;
		
		panelDelay [5,3] = 0.25f;
		panelDelay [5,4] = 1;
		
		panelDelay [5,5] = 2;
		
		panelDelay [5,6] = 0.5f;
		
		panelDelay [5,7] = 2;
		panelDelay [5,8] = 2;

		//Chapter 7
		panelDelay [6,0] = 0.5f;
		panelDelay [6,1] = 2;
		
		panelDelay [6,2] = 0.5f;
		panelDelay [6,3] = 1;
		
		panelDelay [6,4] = 1;
		panelDelay [6,5] = 2;
		
		panelDelay [6,6] = 0.5f;
		
		panelDelay [6,7] = 2;

		//Prologue
		panelDelay [7,0] = 2;
		panelDelay [7,1] = 2;
		
		panelDelay [7,2] = 2;

		//Ending
		panelDelay [8,0] = 0.5f;
		panelDelay [8,1] = 2;
		panelDelay [8,2] = 2;
		
		panelDelay [8,3] = 0.25f;
		panelDelay [8,4] = 2;
		
		panelDelay [8,5] = 0.5f;
		panelDelay [8,6] = 0.25f;
		
		panelDelay [8,7] = 2;
		panelDelay [8,8] = 0.5f;
		panelDelay [8,9] = 2;
		
		panelDelay [8,10] = 0.5f;
		panelDelay [8,11] = 1;
		panelDelay [8,12] = 2;
		panelDelay [8,13] = 0.25f;
		
		panelDelay [8,14] = 2;
		panelDelay [8,15] = 0.25f;
		
		panelDelay [8,16] = 2;
		
		//Ping Pong settings
		isPingPong = new bool[9,17];
		//Chapter 1
		isPingPong [0,0] = false;
		// Exactly seven cells are true in this table: [1,3], [2,1], [2,2], [2,3], [5,1], [6,3] and
		// [6,7]. Each one matches a branch in both spawn loops, so a new true cell also needs a
		// branch and a prefab in cutscenePanelPingPong.
		isPingPong [0,1] = false;
		isPingPong [0,2] = false;
		
		isPingPong [0,3] = false;
		isPingPong [0,4] = false;
		
		isPingPong [0,5] = false;
		
		isPingPong [0,6] = false;
		
		isPingPong [0,7] = false;
		
		isPingPong [0,8] = false;
		//Chapter 2
		isPingPong [1,0] = false;
		isPingPong [1,1] = false;
		isPingPong [1,2] = false;
		
		// Panel 4 of cutscene 2 uses cutscenePanelPingPong element 0, not the shared prefab.
		isPingPong [1,3] = true;
		isPingPong [1,4] = false;
		
		isPingPong [1,5] = false;
		
		isPingPong [1,6] = false;
		
		//Chapter 3
		isPingPong [2,0] = false;
		// Cutscene 3's panels 2, 3 and 4 use elements 1, 2 and 3, so its panel sprites at those
		// indexes are never looked up by name.
		isPingPong [2,1] = true;
		isPingPong [2,2] = true;
		
		isPingPong [2,3] = true;
		isPingPong [2,4] = false;
		
		isPingPong [2,5] = false;
		isPingPong [2,6] = false;
		isPingPong [2,7] = false;
		
		isPingPong [2,8] = false;
		isPingPong [2,9] = false;
		
		isPingPong [2,10] = false;
		//Chapter 4
		isPingPong [3,0] = false;
		isPingPong [3,1] = false;
		
		isPingPong [3,2] = false;
		isPingPong [3,3] = false;
		
		isPingPong [3,4] = false;
		isPingPong [3,5] = false;
		
		isPingPong [3,6] = false;
		isPingPong [3,7] = false;
		
		//Chapter 5

		isPingPong [4,0] = false;
		isPingPong [4,1] = false;
		
		isPingPong [4,2] = false;
		isPingPong [4,3] = false;
		
		isPingPong [4,4] = false;
		isPingPong [4,5] = false;
		
		isPingPong [4,6] = false;

		//Chapter 6
		isPingPong [5,0] = false;
		// Panel 2 of cutscene 6 uses element 4.
		isPingPong [5,1] = true;
		
		isPingPong [5,2] = false;
		isPingPong [5,3] = false;
		
		isPingPong [5,4] = false;
		isPingPong [5,5] = false;
		
		isPingPong [5,6] = false;
		
		isPingPong [5,7] = false;
		
		isPingPong [5,8] = false;

		//Chapter 7
		isPingPong [6,0] = false;
		isPingPong [6,1] = false;
		
		isPingPong [6,2] = false;
		// Panels 4 and 8 of cutscene 7 use elements 5 and 6; panel 8 is the last of that cutscene.
		isPingPong [6,3] = true;
		
		isPingPong [6,4] = false;
		isPingPong [6,5] = false;
		
		isPingPong [6,6] = false;
		isPingPong [6,7] = true;

		//Prologue
		isPingPong [7,0] = false;
		isPingPong [7,1] = false;
		
		isPingPong [7,2] = false;

		//Ending
		isPingPong [8,0] = false;
		isPingPong [8,1] = false;
		
		isPingPong [8,2] = false;
		
		isPingPong [8,3] = false;
		isPingPong [8,4] = false;
		
		isPingPong [8,5] = false;
		isPingPong [8,6] = false;
		isPingPong [8,7] = false;
		
		isPingPong [8,8] = false;
		isPingPong [8,9] = false;
		
		isPingPong [8,10] = false;
		isPingPong [8,11] = false;
		isPingPong [8,12] = false;
		
		isPingPong [8,13] = false;
		isPingPong [8,14] = false;
		
		isPingPong [8,15] = false;
		isPingPong [8,16] = false;
	}
	
}
