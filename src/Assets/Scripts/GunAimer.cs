using UnityEngine;

public class GunAimer : MonoBehaviour {

	public RaycastHit		RayHitSomething;
	public float			ShotRange = 300f;

	[Header("Outside Scripts")]
	public SceneController	OurSceneController;

	// Fire button: the shot goes along the aimer's forward; every animal hears where it landed
	public void Fire ()
	{
		if (OurSceneController.GamePaused) {
			return;
		}

		Vector3 HitPoint = transform.position + transform.forward * ShotRange;
		if (Physics.Raycast (transform.position, transform.forward, out RayHitSomething, ShotRange)) {
			HitPoint = RayHitSomething.point;
		}

		OurSceneController.AnimalsObj.BroadcastMessage ("OnFire", HitPoint, SendMessageOptions.DontRequireReceiver);
	}
}
