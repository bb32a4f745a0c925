/*
 * Holds cash prices for unlocking a weapon level early, indexed [weapon number, level] from 1.
 * Levels 2 and 3 cost 5 and 10, and row 0 and column 0 stay 0.
 */
using UnityEngine;

public class ShopUnlockNowController : MonoBehaviour {

	/// <summary>
	/// Created with the field, so it exists before Awake fills it.
	/// </summary>
	public int[,] UnlockNowPrice = new int[5, 5];

	void Awake () {
		InitializeUnlockNowPrices();
	}

	void InitializeUnlockNowPrices(){
		UnlockNowPrice[1, 1] = 0;
		UnlockNowPrice[1, 2] = 5;
		UnlockNowPrice[1, 3] = 10;
		UnlockNowPrice[1, 4] = 0;
		UnlockNowPrice[2, 1] = 0;
		UnlockNowPrice[2, 2] = 5;
		UnlockNowPrice[2, 3] = 10;
		UnlockNowPrice[2, 4] = 0;
		UnlockNowPrice[3, 1] = 0;
		UnlockNowPrice[3, 2] = 5;
		UnlockNowPrice[3, 3] = 10;
		UnlockNowPrice[3, 4] = 0;
		UnlockNowPrice[4, 1] = 0;
		UnlockNowPrice[4, 2] = 5;
		UnlockNowPrice[4, 3] = 10;
		UnlockNowPrice[4, 4] = 0;
	}
}
