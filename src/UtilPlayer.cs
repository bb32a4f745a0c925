/*
 * Static helper that forwards a string to Debug.Log.
 */
using UnityEngine;

public class UtilPlayer : MonoBehaviour {

	public static void DebugMethod(string value)
	{
		Debug.Log (value);
	}
}
