using UnityEngine;

namespace AssemblyCSharp {
	// SCAFFOLD: members only, so that the build compiles; the endless issue gives it its behaviour.
	public class FloatingObject : MonoBehaviour {
		public float moveX;
		public float rotateSpeed;
	}
}
