/*
 * On a FadeTransitionEffect broadcast, copies the from and to values into the sibling AnimateAlpha
 * and sets it animating; nothing happens while this object is disabled.
 */
using UnityEngine;

public class FadeTransition : MonoBehaviour {
	private AnimateAlpha _animateAlpha;
	
	void Awake() {
		_animateAlpha = GetComponent<AnimateAlpha>();
	}

	void OnEnable () {
		Messenger.AddListener<int,int>("FadeTransitionEffect", OnFadeTransition);
	}
	
	void OnDisable () {
		Messenger.RemoveListener<int,int>("FadeTransitionEffect", OnFadeTransition);		
	}
	
	void OnFadeTransition(int from, int to) {
		_animateAlpha.alphaFrom = from;
		_animateAlpha.alphaTo = to;
		_animateAlpha.isAnimating = true;
	}
}
