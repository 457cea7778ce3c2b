/*
 * A component that only holds a public bool, BikeRide, with no behaviour.
 */
using UnityEngine;

public class BikeMain : MonoBehaviour {

	[Header("Bike")]
	public bool		BikeRide;
}
