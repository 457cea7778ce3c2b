/*
 * Holds inspector references to a zombie group object and to three zombies' Animation components
 * and collider objects; it has no behaviour of its own.
 */
using UnityEngine;
using Rewired;

public class TutorialZombies : MonoBehaviour
{

    public GameObject AllZombieObj;

	// Zombie Animations
	[Header("Zombie")]
	public Animation Zombie1Animation;
	public Animation Zombie2Animation;
	public Animation Zombie3Animation;
	// Zombie Collider Objects

	public GameObject Zombie1ColObj;
	public GameObject Zombie2ColObj;
	public GameObject Zombie3ColObj;

}
