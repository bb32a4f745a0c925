/*
 * Each physics step, it advances the base 0.3 local z units until world z reaches -50, then pins
 * it at (0, 120, -50). A "BossDied" message makes it retreat 0.3 units per step from then on.
 */
using UnityEngine;

public class BossBADASSbase : MonoBehaviour {

	public int baseState; // 0: intro	1: stay	2: defeat

	// Use this for initialization
	void Start () {
	
	}
	
	void OnEnable() {
		Messenger.AddListener("BossDied", OnBossDead);
	}

	void OnDisable() {
		Messenger.RemoveListener("BossDied", OnBossDead);
	}

	void FixedUpdate () {
		if (baseState == 0) {
			transform.Translate(new Vector3(0f, 0f, 0.3f));
			if(transform.position.z >= -50f) {
				baseState = 1;
			}
		}
		if(baseState == 1) {
			transform.position = new Vector3(0f, 120f, -50f);
		}

		if (baseState == 2) {
			transform.Translate(new Vector3(0f, 0f, -0.3f));
		}
	}

	void OnBossDead() {
		baseState = 2;
	}
}
