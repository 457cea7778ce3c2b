using UnityEngine;

public class AIZipLineController : MonoBehaviour {

	[Header("Strap")]
	public GameObject	ZipLineStrapObj;

	// The Ranger puts the zip line strap on
	public void ZipLineStrapOnSetUp ()
	{
		ZipLineStrapObj.SetActive (true);
	}
}
