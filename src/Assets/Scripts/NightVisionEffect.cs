using UnityEngine;

public class NightVisionEffect : MonoBehaviour {

	[Header("Night Vision")]
	public GameObject					NightVisionObj;

	[Header("Outside Scripts")]
	public AIHumanCharacterController	OurHumanAI;

	// Goggles button (after the Ranger's NightVisionToggle): the view follows his goggles
	public void GooglesOn ()
	{
		NightVisionObj.SetActive (OurHumanAI.NightVisionOn);
	}
}
