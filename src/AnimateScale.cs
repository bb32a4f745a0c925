using UnityEngine;

/// <summary>
/// Pulses the scale of this object between its own scale and scaleTo times it, one pulse a
/// second, while isAnimating is set; clearing it puts the scale back.
/// </summary>
public class AnimateScale : MonoBehaviour {
	public float scaleTo = 1.2f;
	public bool isAnimating;

	Vector3 baseScale;
	float phase;

	void Awake () {
		baseScale = transform.localScale;
	}

	void Update () {
		if (!isAnimating) {
			phase = 0;
			transform.localScale = baseScale;
			return;
		}
		phase = Mathf.Repeat(phase + Time.deltaTime, 1f);
		float t = phase < 0.5f ? phase * 2 : (1 - phase) * 2;
		transform.localScale = baseScale * (1 + (scaleTo - 1) * t);
	}
}
