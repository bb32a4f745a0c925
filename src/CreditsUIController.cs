/*
 * Holding Escape returns to the options scene.
 */
using UnityEngine;

public class CreditsUIController : MonoBehaviour {
	
	void FixedUpdate ()
	{
		if (Input.GetKey(KeyCode.Escape))
		{
			Application.LoadLevel("RBROptions");
		}
	}
}
