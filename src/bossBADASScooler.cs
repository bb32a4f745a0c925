/*
 * Enemy adding effect, crosshair, partner-cooler references and a damaged flag.
 */
using UnityEngine;

public class bossBADASScooler : Enemy {

	public GameObject damagedEffect, targetCrosshair;


	public GameObject otherCooler;
	public bool damaged;
}
