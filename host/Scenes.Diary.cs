// The host's scene table: the diary and the daily bonus.
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// Builds the diary: one DiaryMainController holding two cameras, each with its own list, plus
	/// the frame, the photos, the records block and three tabs.
	/// </summary>
	static void Diary()
	{
		MainCamera();
		DiaryMainController diary = Obj("DiaryMainController").AddComponent<DiaryMainController>();
		diary.cameraZombie = Obj("CameraZombie");
		diary.cameraPowerUp = Obj("CameraPowerUp");
		// The zombie list gets entries zombieOption1 to zombieOption19 with entryType 0, and the
		// power-up list gets powerUpOption1 to powerUpOption14 with entryType 1, so each entry's
		// entryType says which list it belongs to.
		DiaryList<DiaryZombieController>(diary.cameraZombie, "zombieOption", 0, 19);
		DiaryList<DiaryPowerUpController>(diary.cameraPowerUp, "powerUpOption", 1, 14);
		diary.diaryFrame = Sprite("DiaryFrame", null, "diary_frame");
		diary.diaryZombiePhoto = Sprite("DiaryZombiePhoto");
		diary.diaryPowerUpPhoto = Sprite("DiaryPowerUpPhoto");
		diary.labelDesc = Label("LabelDesc");
		diary.recordLabel = Sprite("RecordLabel", null, "diary_records");
		diary.recordValue = Obj("RecordValue");
		// The four record labels are created as children of RecordValue rather than at the top
		// level.
		diary.labelZombiesKilled = Label("LabelZombiesKilled", diary.recordValue);
		diary.labelPowerUpCollected = Label("LabelPowerUpCollected", diary.recordValue);
		diary.labelTotalFails = Label("LabelTotalFails", diary.recordValue);
		diary.labelTotalBossKilled = Label("LabelTotalBossKilled", diary.recordValue);
		// Tab numbers run 0 to 2, and each tab's art name ends with the same number as its
		// tabNumber, from diary_tab_0 to diary_tab_2.
		for (int tab = 0; tab < 3; tab++) Sprite("ButtonDiaryTab" + tab, null, "diary_tab_" + tab).AddComponent<ButtonDiaryTab>().tabNumber = tab;
	}

	// A list under its camera: the controller with one entry a child, each entry found by name.
	static void DiaryList<T>(GameObject camera, string option, int entryType, int count) where T : MonoBehaviour
	{
		// The list object takes the controller's type name, for example "DiaryZombieController",
		// under the given camera.
		GameObject list = Obj(typeof(T).Name, camera);
		// Counting starts at 1, so every entry's name suffix matches its entryNumber, running from
		// option1 to option plus count.
		for (int i = 1; i <= count; i++)
		{
			ButtonDiarySelection entry = Sprite(option + i, list, "diary_entry").AddComponent<ButtonDiarySelection>();
			entry.entryType = entryType;
			entry.entryNumber = i;
			entry.label = Label("Label", entry.gameObject);
			entry.highlight = Sprite("Highlight", entry.gameObject, "diary_entry_highlight");
		}
		// The controller is added last, after every entry already exists under the list, so a
		// lookup by name from its Awake finds them all.
		list.AddComponent<T>();
	}

	static void DailyBonus()
	{
		MainCamera();
		// Seven days, with four parallel arrays all indexed by day minus one.
		DailyBonusController bonus = Obj("DailyBonusController").AddComponent<DailyBonusController>();
		bonus.yourCoinsLabel = Label("YourCoinsLabel");
		bonus.yourDiamondsLabel = Label("YourDiamondsLabel");
		bonus.claimButton = new GameObject[7];
		bonus.frameBlack = new GameObject[7];
		bonus.checkList = new GameObject[7];
		bonus.textClaim = new GameObject[7];
		for (int i = 0; i < 7; i++)
		{
			int day = i + 1;
			DailyBonusButton button = Sprite("DailyBonusButton" + day, null, "button_claim").AddComponent<DailyBonusButton>();
			button.gameObject.AddComponent<BoxCollider>();
			// Six days of coins, growing, then diamonds on the seventh.
			button.bonusType = day < 7 ? 0 : 1;
			// Day 1 pays 100, day 6 pays 600, and day 7, whose bonusType is 1, pays 10.
			button.bonusPoint = day < 7 ? day * 100 : 10;
			button.bonusDay = day;
			bonus.claimButton[i] = button.gameObject;
			// TextClaim is a child of its button, while the black frame and the checklist are
			// top-level objects named with the day, for example FrameBlack3.
			bonus.textClaim[i] = Sprite("TextClaim", button.gameObject, "text_claim");
			bonus.frameBlack[i] = Sprite("FrameBlack" + day, null, "frame_black");
			bonus.checkList[i] = Sprite("CheckList" + day, null, "checklist");
		}
	}
}
