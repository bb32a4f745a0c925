// Stand-in for Thinksquirrel's CameraShake: nothing is drawn, so a shake is only counted and printed.
using UnityEngine;

namespace Thinksquirrel.Utilities
{
	public class CameraShake : MonoBehaviour
	{
		public int numberOfShakes = 2;

		public void Shake() { Debug.Log("Camera: shake x" + numberOfShakes); }
	}
}
