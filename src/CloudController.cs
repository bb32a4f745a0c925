using UnityEngine;

// SCAFFOLD: members only, so that the build compiles; the run issue gives it its behaviour.
public class CloudController : MonoBehaviour {
	public bool isMiniGame;
}
