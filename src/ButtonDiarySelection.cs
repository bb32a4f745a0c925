/*
 * A diary list entry: clicking broadcasts its entryType and entryNumber on SelectDiaryEntry, and
 * each listening entry turns its highlight on only when the pair matches its own. On
 * UpdateSelectionNames it refills its label from the DiaryData name list picked by entryType,
 * reached through the controller object that the diary list controllers set in their Awake.
 */
using UnityEngine;

public class ButtonDiarySelection : MonoBehaviour {
	public GameObject controller;
	public GameObject label;
	
	public GameObject highlight;
	
	public int entryType;
	public int entryNumber;
	
	void Awake() {
	}
	
	/// <summary>
	/// Listeners exist only while enabled, so entries hidden by a controller's CheckEntries neither
	/// highlight nor rename.
	/// </summary>
	void OnEnable() {
		Messenger.AddListener<int,int>("SelectDiaryEntry", OnSelectDiaryEntry);
		Messenger.AddListener("UpdateSelectionNames", OnUpdateSelectionNames);
	}
	
	void OnDisable() {
		Messenger.RemoveListener<int,int>("SelectDiaryEntry", OnSelectDiaryEntry);
		Messenger.RemoveListener("UpdateSelectionNames", OnUpdateSelectionNames);
		
	}
	
	void OnUpdateSelectionNames(){
		if(entryType == 0) {
			label.GetComponent<tk2dTextMesh>().text = controller.GetComponent<DiaryZombieController>().gameData.GetComponent<DiaryData>().zombieNames[entryNumber];
			label.GetComponent<tk2dTextMesh>().Commit();
		} else if(entryType == 1) {
			label.GetComponent<tk2dTextMesh>().text = controller.GetComponent<DiaryPowerUpController>().gameData.GetComponent<DiaryData>().powerUpNames[entryNumber];
			label.GetComponent<tk2dTextMesh>().Commit();
		}
		
	}
	
	void OnClick() {
		Messenger.Broadcast("SelectDiaryEntry", entryType, entryNumber);
	}
	
	void OnSelectDiaryEntry(int type, int num) {
		if(type == entryType && num == entryNumber) {
			highlight.SetActive(true);
		} else {
			highlight.SetActive(false);
		}
	}
}
