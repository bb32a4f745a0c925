using UnityEngine;

/// <summary>
/// Holds currency and four part counts in the order listed below.
/// </summary>
public class PlayerInventory : MonoBehaviour {
	/*
	Order
	0 - ModCrate
	1 - Metal
	2 - Oil
	3 - Coil
	*/
	public GameObject gameData;
	public int playerCurrency;
	
	public int[] parts = new int[4];

	void Awake(){
	}

	// Use this for initialization
	void Start () {
		gameData = GameObject.FindGameObjectWithTag("Game Data");
	}
	
	void OnGainCurrency(int change){
		// change is applied as given, whatever its sign, and the new total is broadcast.
		playerCurrency += change;
		Messenger.Broadcast<int>("CurrencyUpdate", playerCurrency);
	}
}
