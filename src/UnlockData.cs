using UnityEngine;

/// <summary>
/// The progression (stages cleared, 0 to 60) that each shop item's levels need, on the "Game Data"
/// object. Rows follow the shop list: weapons 1 to 4, then upgrades 1 to 16; columns are levels 0
/// to 4 (column 0 is the item itself).
/// </summary>
public class UnlockData : MonoBehaviour {
	public int[,] progressionUnlocks = {
		{ 0, 0, 0, 5, 10 },
		{ 0, 3, 8, 15, 20 },
		{ 0, 10, 15, 25, 30 },
		{ 0, 20, 30, 40, 45 },
		{ 0, 0, 5, 15, 60 },
		{ 0, 2, 10, 20, 60 },
		{ 0, 3, 12, 25, 60 },
		{ 0, 5, 15, 30, 60 },
		{ 0, 3, 10, 20, 60 },
		{ 0, 6, 15, 25, 60 },
		{ 0, 8, 20, 35, 60 },
		{ 0, 12, 60, 60, 60 },
		{ 0, 15, 60, 60, 60 },
		{ 0, 10, 25, 40, 60 },
		{ 0, 18, 60, 60, 60 },
		{ 0, 20, 60, 60, 60 },
		{ 0, 10, 20, 30, 45 },
		{ 0, 15, 25, 35, 50 },
		{ 0, 30, 60, 60, 60 },
		{ 0, 60, 60, 60, 60 },
	};
}
