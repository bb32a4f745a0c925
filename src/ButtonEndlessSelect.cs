/*
 * Shows one endless chapter's best distance on a label and, when clicked while unlocked, writes
 * the run setup into the shared GameData and loads the next scene. EndlessController sets root and
 * isUnlocked in its Awake and Start, so both come from that controller.
 */
using UnityEngine;

public class ButtonEndlessSelect : MonoBehaviour {
	
	public GameObject root;
	public GameObject labelHighScore;
	public int endlessChapter;
	public bool isUnlocked;
	
	void Start ()
	{
		// Chapters 1 to 3 each read their own record, and any other chapter leaves the label text
		// as it was. A record of 42 shows as "42.0m".
		switch(endlessChapter)
		{
			case 1:
				labelHighScore.GetComponent<tk2dTextMesh>().text = root.GetComponent<EndlessController>().gameData.GetComponent<GameData>().endlessRecord1.ToString("f1")+"m";
				break;
			case 2:
				labelHighScore.GetComponent<tk2dTextMesh>().text = root.GetComponent<EndlessController>().gameData.GetComponent<GameData>().endlessRecord2.ToString("f1")+"m";
				break;
			case 3:
				labelHighScore.GetComponent<tk2dTextMesh>().text = root.GetComponent<EndlessController>().gameData.GetComponent<GameData>().endlessRecord3.ToString("f1")+"m";
				break;
		}
		// A tk2dTextMesh only redraws its text after Commit.
		labelHighScore.GetComponent<tk2dTextMesh>().Commit();
	}
	
	void OnClick()
	{
		if(isUnlocked)
		{
			// Values of 4 or more skip the chapter setup and start the mini game in another scene.
			if(endlessChapter < 4)
			{
				root.GetComponent<EndlessController>().gameData.GetComponent<GameData>().chapter = endlessChapter;
				root.GetComponent<EndlessController>().gameData.GetComponent<GameData>().level = 3;
				root.GetComponent<EndlessController>().gameData.GetComponent<GameData>().stage = 1;
				root.GetComponent<EndlessController>().gameData.GetComponent<GameData>().isEndless = true;
				root.GetComponent<EndlessController>().gameData.GetComponent<GameData>().isMiniGame = false;
				Application.LoadLevel("RBRLoadout");
			}
			else
			{
				root.GetComponent<EndlessController>().gameData.GetComponent<GameData>().isMiniGame = true;
				Application.LoadLevel("RBRHighway");
			}
		}
	}
}
