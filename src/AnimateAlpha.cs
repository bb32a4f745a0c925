using UnityEngine;

/// <summary>
/// Fades the sprite on this object from alphaFrom to alphaTo, one full step of alpha a second.
/// Setting isAnimating starts the fade; it clears itself when the fade is done.
/// </summary>
public class AnimateAlpha : MonoBehaviour {
	public float alphaFrom = 1;
	public float alphaTo;
	public bool isAnimating;
	
	bool fading;
	
	void Update () {
		if (!isAnimating) {
			fading = false;
			return;
		}
		tk2dBaseSprite sprite = GetComponent<tk2dBaseSprite>();
		Color color = sprite.color;
		color.a = fading ? Mathf.MoveTowards(color.a, alphaTo, Time.deltaTime) : alphaFrom;
		sprite.color = color;
		fading = true;
		if (color.a == alphaTo) {
			isAnimating = false;
		}
	}
}
