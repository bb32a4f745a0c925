using UnityEngine;

/// <summary>
/// One cloud: it drifts past with the ground, at the ground's pace, and is removed once it has
/// crossed the screen.
/// </summary>
public class CloudController : MonoBehaviour {
	public bool isMiniGame;

	private PlayerController _objPlayer;

	void Start () {
		_objPlayer = GameObject.FindGameObjectWithTag("Player Object").GetComponent<PlayerController>();
	}

	void FixedUpdate () {
		// As GroundScroll: a fortieth of the runner's speed each fixed step, 10 in the mini-game.
		transform.Translate(new Vector3(0, 0, isMiniGame ? -10f : -_objPlayer.playerSpeed / 40));
		// Clouds come in at z = 200 and leave as far on the other side.
		if (transform.position.z <= -200f) {
			Destroy(gameObject);
		}
	}
}
