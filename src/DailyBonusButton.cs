/*
 * On a click, passes this button's bonus type, points and day, set per button, to
 * DailyBonusController to claim.
 */
using UnityEngine;

public class DailyBonusButton : MonoBehaviour {

	public int bonusType;
	public int bonusPoint;
	public int bonusDay;
	
	void OnClick () {
		Debug.Log("Data:  "+ bonusType + " "+ bonusPoint+ " " +bonusDay);
		DailyBonusController.Instance.OnClaim(bonusType,bonusPoint,bonusDay);
	}
}
