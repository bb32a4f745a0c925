using UnityEngine;

namespace AssemblyCSharp {
	/// <summary>
	/// The wreck of a roadside target the runner hit: it flies off sideways at moveX units a
	/// second, spinning by rotateSpeed degrees a step, and is gone once off the road.
	/// </summary>
	public class FloatingObject : MonoBehaviour {
		public float moveX;
		public float rotateSpeed;

		void FixedUpdate () {
			transform.Translate(new Vector3(moveX * Time.deltaTime, 0, 0), Space.World);
			transform.Rotate(Vector3.up, rotateSpeed);
			if (Mathf.Abs(transform.position.x) > 150) {
				Destroy(gameObject);
			}
		}
	}
}
