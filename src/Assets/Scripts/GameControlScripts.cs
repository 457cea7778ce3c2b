using UnityEngine;

public class GameControlScripts : MonoBehaviour {

	public bool							InMenu = true;
	public bool							DinoSafariGame;
	public bool							Safari4x4Game;
	bool								RoundStarted;

	[Header("Outside Scripts")]
	public MainLoop						OurDinoMainLoop;
	public Quest						OurQuest;
	public SceneController				OurSceneController;
	public AIHumanCharacterController	OurHumanAI;
	public CharacterController			OurHumanCharacterController;
	public GunAimer						OurGunAimer;
	public WeaponStateController		OurWeaponStateController;
	public Transform					RangerTransform;

	[Header("Language")]
	public LanguageChange[]				LanguageTexts;

	// The Dino Safari and 4x4 Safari games start their round here, once the menu's loading scroll sets InMenu false
	void Update ()
	{
		if (InMenu)
		{
			RoundStarted = false;
		}
		else if (RoundStarted == false && (DinoSafariGame || Safari4x4Game))
		{
			RoundStarted = true;
			if (OurDinoMainLoop.MapFoundTutorialTrees == false)
			{
				OurDinoMainLoop.FindTutorialTrees ();
			}
			else
			{
				OurDinoMainLoop.VarInit ();
			}
		}
	}

	// The game area's texts in the saved language, by number
	public void UpdateMe (int TextNo)
	{
		LanguageTexts[TextNo].UpdateMe (TextNo);
	}
}
