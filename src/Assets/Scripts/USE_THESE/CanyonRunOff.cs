/*
 * When an object tagged JeepCanyon enters this trigger, sends CanyonOff with 400 to AnimalsObj and
 * its descendants; objects without a receiver are skipped.
 */
using UnityEngine;

public class CanyonRunOff : MonoBehaviour {
	public GameObject AnimalsObj;

	public void OnTriggerEnter(Collider other)
 	{
 		if(other.gameObject.tag=="JeepCanyon")
		{
		AnimalsObj.BroadcastMessage("CanyonOff", 400, SendMessageOptions.DontRequireReceiver);		
		}
	}
	
}
