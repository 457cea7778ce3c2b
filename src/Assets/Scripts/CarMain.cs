/*
 * A component that only holds two public bools, with no behaviour of its own.
 */
using UnityEngine;

public class CarMain : MonoBehaviour {

	[Header("Jeep")]
	public bool		CanJeepDrive;
	public bool		JeepPickRiffle;
}
