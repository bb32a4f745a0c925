using UnityEngine;

/// <summary>
/// The base of what lies on the field: obstacles, traps, pick-ups, bites and what a zombie leaves
/// as it dies. It finds the game data and the runner as it starts, moves with the ground, and is
/// removed once it has passed the far edge, or deathTime after DestroyThis.
/// </summary>
public class FieldItemController : MonoBehaviour {
	public GameObject objHit;
	public GameObject objContact;
	public float deathTime;
	public GameObject gameData;
	public GameObject objPlayer;
	public bool isMiniGame;

	protected virtual void Start () {
		gameData = GameObject.FindGameObjectWithTag("Game Data");
		objPlayer = GameObject.FindGameObjectWithTag("Player Object");
	}

	protected virtual void FixedUpdate () {
		// As GroundScroll: a fortieth of the runner's speed each fixed step, 10 in the mini-game.
		transform.Translate(new Vector3(0, 0, isMiniGame ? -10f : -objPlayer.GetComponent<PlayerController>().playerSpeed / 40));
		if (transform.position.z <= -200f) {
			Destroy(gameObject);
		}
	}

	protected virtual void OnTriggerEnter (Collider col) { }

	protected void DestroyThis (float delay) { Destroy(gameObject, delay); }
}
