using UnityEngine;

public class GameControlScripts : MonoBehaviour {

	public bool							InMenu = true;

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

	// The game area's texts in the saved language, by number
	public void UpdateMe (int TextNo)
	{
		LanguageTexts[TextNo].UpdateMe (TextNo);
	}
}
