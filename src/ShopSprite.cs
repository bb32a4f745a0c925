/*
 * Shows the spriteNew badge once, in Start, if any entry of GameData.newItems is true, and hides
 * it otherwise.
 */
using UnityEngine;

public class ShopSprite : MonoBehaviour {

	public bool newItemFound;
	public GameObject gameData, spriteNew;
	
	void Awake () {
		gameData = GameObject.FindGameObjectWithTag("Game Data");
	}

	// Use this for initialization
	void Start () {
		CheckNewItems();
	}

	private void CheckNewItems(){
		newItemFound = false;
		for(int i=0;i<gameData.GetComponent<GameData>().newItems.Length;i++){
			if(gameData.GetComponent<GameData>().newItems[i]){
				newItemFound = true;
			}
		}
		if(newItemFound){
			// activeInHierarchy is also false while a parent is inactive; in that case SetActive
			// is still called.
			if(!spriteNew.activeInHierarchy){
				spriteNew.SetActive(true);
			}
		}
		else{
			if(spriteNew.activeInHierarchy){
				spriteNew.SetActive(false);
			}
		}
	}
}
