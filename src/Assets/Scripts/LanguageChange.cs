using UnityEngine;
using UnityEngine.UI;

public class LanguageChange : MonoBehaviour {

	[Header("Language")]
	public Text			LanguageLabel;
	public string[]		LanguageText = new string[10];	// one per language, in the language dropdown's order

	// Puts the saved language's text into the label
	public void UpdateMe (int TextNo)
	{
		LanguageLabel.text = LanguageText[PlayerPrefs.GetInt ("LanguageNo")];
	}
}
