using UnityEngine;

public class ButtonGamePlayPowerUp : MonoBehaviour {
	public int inventoryNum;

	/// <summary>
	/// Uses the power-up in this slot (1 to 3), which empties it, so the button hides until the
	/// next pick-up shows it.
	/// </summary>
	void OnClick() {
		Messenger.Broadcast<int>("UsePowerUp", inventoryNum);
		gameObject.SetActive(false);
	}
}
