using UnityEngine;

public class WeaponStateController : MonoBehaviour {

	public bool			CompoundBowOn;

	[Header("Weapons")]
	public GameObject	GunObj;
	public GameObject	CompoundBowObj;

	// Weapon in hand again (after a ride)
	public void UnHolsterGun ()
	{
		GunObj.SetActive (!CompoundBowOn);
		CompoundBowObj.SetActive (CompoundBowOn);
	}
}
