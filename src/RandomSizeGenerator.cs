/*
 * Scales the object uniformly once at start by a random factor from 1 - threshold to 1 +
 * threshold, e.g. 0.8 to 1.2 for 0.2.
 */
using UnityEngine;

public class RandomSizeGenerator : MonoBehaviour {
	public float threshold;

	[HideInInspector]
	public float multiplier;

	void Start () {
		multiplier = Random.Range (1.0f - threshold, 1.0f + threshold);
		transform.localScale = new Vector3 (transform.localScale.x * multiplier, transform.localScale.y * multiplier, transform.localScale.z * multiplier);
	}
}
