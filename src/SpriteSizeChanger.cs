/*
 * Each physics step moves local scale toward the target size by at most deltaTime * speed / 10.
 */
using UnityEngine;

public class SpriteSizeChanger : MonoBehaviour {
	public float targetSizeX;
	public float targetSizeY;
	public float targetSizeZ;
	public float speed;

	void FixedUpdate () {
		transform.localScale = Vector3.MoveTowards(transform.localScale, new Vector3(targetSizeX, targetSizeY, targetSizeZ), Time.deltaTime*speed/10.0f);
	}
}
