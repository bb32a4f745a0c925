/*
 * Every 0.1 seconds, while the coroutine runs, toggles both the horizontal and vertical flip of
 * the sprite on this object.
 */
using UnityEngine;
using System.Collections;

public class FlipTexture : MonoBehaviour {

	public tk2dSprite TVSCreen;
	
	void Awake() {
		TVSCreen = GetComponent<tk2dSprite>();
	}
	
	void Start () {
		StartCoroutine(FlipEffect());
	}
	
	IEnumerator FlipEffect(){
		while(true) {
			yield return new WaitForSeconds(0.1f);
			TVSCreen.FlipX = !TVSCreen.FlipX;
			TVSCreen.FlipY = !TVSCreen.FlipY;
		}
	}
}
