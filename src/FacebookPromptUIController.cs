/*
 * A share prompt: yes hides it and posts the input text through
 * SocialController.Instance.PostToFacebook, also broadcasting ShowSocialNotification in the
 * editor; no, or Escape, hides it and disables the blocker's collider.
 */
using UnityEngine;

public class FacebookPromptUIController : MonoBehaviour {
	
	public tk2dTextMesh inputText;
	
	public BoxCollider blocker;
	
	public string[] postTemplate;
	
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape)) {
			OnButtonShareNo();
		}
	}
	
	void OnButtonShareYes() {
		Debug.Log ("OnButtonShareYes");
		
		gameObject.SetActive(false);
		
		GameData gameData = GameObject.FindGameObjectWithTag("Game Data").GetComponent<GameData>();	
		
		string postMessage = inputText.text;
		
		Debug.Log(postMessage);
		
		if(Application.isEditor) {
			Messenger.Broadcast("ShowSocialNotification",0,true);
		}
		SocialController.Instance.PostToFacebook(postMessage);
	}
	
	void OnButtonShareNo() {
		Debug.Log ("OnButtonShareNo");
		
		gameObject.SetActive(false);
		
		blocker.collider.enabled = false;
	}
	
}
