/*
 * Plays an animal's call and death sounds, and for a horse a gallop loop whose pitch follows the
 * speed reported for this frame.
 */
using UnityEngine;

public class AnimalSFXController : MonoBehaviour {

	public bool			Horse;
	public float		HorseVelocity;

	[Header("SFX")]
	public AudioSource	CallOutSound;
	public AudioSource	DieSound;
	public AudioSource	GallopSound;

	void Update ()
	{
		// Gallop while the ridden horse moves forward this frame
		if (Horse && HorseVelocity > 0f) {
			GallopSound.pitch = 0.5f + HorseVelocity;
			if (!GallopSound.isPlaying) {
				GallopSound.Play ();
			}
		} else if (GallopSound.isPlaying) {
			GallopSound.Stop ();
		}
		// The rider must set HorseVelocity every frame, because any frame without it stops the
		// gallop. A velocity of 0.7 gives a pitch of 1.2.
		HorseVelocity = 0f;
	}

	public void OnCallOut ()
	{
		CallOutSound.Play ();
	}

	public void OnDie ()
	{
		GallopSound.Stop ();
		DieSound.Play ();
	}
}
