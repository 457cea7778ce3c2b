/*
 * When an object tagged JeepCanyon enters this trigger, sends CanyonOn with 109 to AnimalsObj and
 * its descendants.
 */
using UnityEngine;

public class CanyonRun : MonoBehaviour {
	public GameObject AnimalsObj;

	public void OnTriggerEnter(Collider other)
 	{
 		if(other.gameObject.tag=="JeepCanyon")
		{
		AnimalsObj.BroadcastMessage("CanyonOn", 109, SendMessageOptions.DontRequireReceiver);		
		}
	}
	
}
