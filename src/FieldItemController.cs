using UnityEngine;

// SCAFFOLD: members only, so that the build compiles; the field items' issue gives it its behaviour.
public class FieldItemController : MonoBehaviour {
	public GameObject objHit;
	public GameObject objContact;
	public float deathTime;
	public GameObject gameData;
	public GameObject objPlayer;
	public bool isMiniGame;

	protected virtual void Start () { }

	protected virtual void FixedUpdate () { }

	protected virtual void OnTriggerEnter (Collider col) { }

	protected void DestroyThis (float delay) { Destroy(gameObject, delay); }
}
