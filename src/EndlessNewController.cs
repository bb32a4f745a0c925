using UnityEngine;

// SCAFFOLD: members only, so that the build compiles; the run and endless issues give it its behaviour.
public class EndlessNewController : MonoBehaviour {
	public void Init (bool restart) { }

	public void StartTransition () { }
}
