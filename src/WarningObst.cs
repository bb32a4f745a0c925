/*
 * After warningTime seconds, spawns the obstacle prefab obst_N at this object's x, at y -120 and z
 * 120, then destroys the warning itself.
 */
using UnityEngine;
using System.Collections;

public class WarningObst : MonoBehaviour {
	public int obst;
	public float warningTime;
	
	void Start() {
		StartCoroutine(SpawnObstacle());
	}
	
	IEnumerator SpawnObstacle() {
		Debug.Log ("WHOA");
		yield return new WaitForSeconds(warningTime);
		Instantiate(Resources.Load("obstacles/obst_"+obst), new Vector3(transform.position.x,-120,120), new Quaternion(0f,0f,0f,0f));
		Destroy(gameObject);
	}
}
