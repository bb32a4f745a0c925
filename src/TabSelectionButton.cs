/*
 * Shows ListObject at Start only when firstShow is set and hides it otherwise; clicking only logs.
 */
using UnityEngine;

public class TabSelectionButton : MonoBehaviour {

	public GameObject ListObject;
	public bool firstShow;
	bool selected;

	// Use this for initialization
	void Start () {
		DeselectItem();
	}

	void DeselectItem(){
		selected = false;
		if (firstShow){			
			ListObject.SetActive(true);
		}
		else{
			ListObject.SetActive(false);
		}
	}
	
	void OnClick(){
		Debug.Log ("Tab Clicked");
	}
}
