/*
 * Boss that inherits all enemy behaviour and adds a UI root reference.
 */
using UnityEngine;

public class BossBrute : Enemy {

	public GameObject UIroot;
}
