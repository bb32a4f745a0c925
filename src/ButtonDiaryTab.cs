/*
 * Clicking broadcasts ChangeDiaryTab with tabNumber, which DiaryMainController uses to switch
 * views.
 */
using UnityEngine;

public class ButtonDiaryTab : MonoBehaviour {
	
	public int tabNumber;
	
	void OnClick() {	
		Messenger.Broadcast("ChangeDiaryTab", tabNumber);
	}
}
