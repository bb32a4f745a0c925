/*
 * Shows the renderer and spins it in steps while enabled: a coroutine rotates rotationDegree about
 * the back axis every rotationDelay seconds, and disabling hides it and stops the coroutine.
 */
using UnityEngine;
using System.Collections;

public class UILoadingSpinningCircleController : MonoBehaviour {
	
	public float rotationDelay = 0.1f;
	public float rotationDegree = 36f;
	
	Transform myTransform;
	
	bool isRotating;
	
	
	void Awake () {
		myTransform = transform;
	}
	
	void OnEnable () {
		LoadingContentAnimation();
	}
	
	void OnDisable () {
		EndLoadingAnimation();
	}
	
	public void LoadingContentAnimation () {
		// isRotating keeps a second coroutine from starting.
		if (!isRotating) {
			renderer.enabled = true;
			StartCoroutine("Rotate");
		}
	}
	
	public void EndLoadingAnimation () {
		isRotating = false;
		renderer.enabled = false;
		StopCoroutine("Rotate");
	}
	
	IEnumerator Rotate () {
		isRotating = true;
		while (isRotating) {
			yield return new WaitForSeconds(rotationDelay);
			myTransform.Rotate (Vector3.back, rotationDegree);
		}
	}
}
