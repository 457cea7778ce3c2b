/*
 * Handles the pause button and the pause screen's quest button. It keeps the SceneController and
 * ShooterGameCamera pause flags, the animals, the pause screen and TV focus in step.
 */
using UnityEngine;

public class NGUIMessages : MonoBehaviour {

	[Header("Pause")]
	public GameObject			PauseScreenObj;

	[Header("Outside Scripts")]
	public SceneController		OurSceneController;
	public ShooterGameCamera	OurShooterGameCamera;
	public Quest				OurQuest;
	public TVControlsGame		TVControlsGame;

	// Pause button / resume button
	public void PauseResumeClicked ()
	{
		if (OurSceneController.GamePaused) {
			OurSceneController.AnimalsObj.BroadcastMessage ("UnPause", SendMessageOptions.DontRequireReceiver);
			OurSceneController.GamePaused = false;
			OurShooterGameCamera.GamePaused = false;
			PauseScreenObj.SetActive (false);
			TVControlsGame.CompoundBowButtonActivate ();
		} else {
			// Pausing sends MakePause with the argument 999 to every animal. Resuming sends
			// UnPause, the same message VarInit uses.
			OurSceneController.AnimalsObj.BroadcastMessage ("MakePause", 999, SendMessageOptions.DontRequireReceiver);
			OurSceneController.GamePaused = true;
			OurShooterGameCamera.GamePaused = true;
			PauseScreenObj.SetActive (true);
			TVControlsGame.PauseResumeButtonActivate ();
		}
	}

	// Pause screen quest button: back to the game with the quest scroll open
	public void QuestClicked ()
	{
		// If the game is paused it is resumed first, so the quest scroll opens with the game
		// running.
		if (OurSceneController.GamePaused) {
			PauseResumeClicked ();
		}
		OurQuest.QuestOpen ();
	}
}
