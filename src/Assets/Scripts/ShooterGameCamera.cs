/*
 * Follows the Ranger from behind and above, easing toward him each LateUpdate. It uses a wider
 * offset while any ride flag is set and freezes while paused.
 */
using UnityEngine;

public class ShooterGameCamera : MonoBehaviour {

	[Header("Rides")]
	public bool			CanJeepDrive;
	public bool			BikeRide;
	public bool			HorseRide;
	public bool			BoatRide;

	public bool			GamePaused;

	[Header("Follow")]
	public Transform	RangerTransform;
	public float		FollowHeight = 2f;
	public float		FollowDistance = 4f;
	public float		SmoothFollowJeepHeight = 3f;
	public float		SmoothFollowJeepDistance = 9f;
	public float		FollowDamping = 5f;

	void LateUpdate ()
	{
		if (GamePaused) {
			return;
		}

		float Height = FollowHeight;
		float Distance = FollowDistance;
		if (CanJeepDrive || BikeRide || HorseRide || BoatRide) {
			Height = SmoothFollowJeepHeight;
			Distance = SmoothFollowJeepDistance;
		}

		// For a Ranger at the origin facing +z, the target is (0,2,-4) on foot and (0,3,-9) while
		// riding.
		Vector3 WantedPosition = RangerTransform.position - RangerTransform.forward * Distance + Vector3.up * Height;
		// At 0.02 s per frame with a damping of 5, the camera moves a tenth of the way toward the
		// target each frame. The factor is clamped at 1, so long frames do not overshoot.
		transform.position = Vector3.Lerp (transform.position, WantedPosition, Mathf.Clamp (Time.deltaTime * FollowDamping, 0f, 1f));
		transform.LookAt (RangerTransform);
	}
}
