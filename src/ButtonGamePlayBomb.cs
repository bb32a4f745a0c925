/*
 * Clicking broadcasts GlobalDamage with -100 to its listeners.
 */
using UnityEngine;

public class ButtonGamePlayBomb : MonoBehaviour {
		
	void OnClick() {
		Messenger.Broadcast("GlobalDamage",-100.0f);
	}
}
