/*
 * Types a Text label out one character at a time, playing a sound at each step. Before that it can
 * ask a language component to refresh the label. The full text is captured on enable and put back
 * on disable.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class TypeWritterTextEffect : MonoBehaviour
{
    public UnityEngine.UI.Text TextOuput;
    public string[] OriginalText = { "Practice Moving - Follow Stars Use Both Floating joysticks.", };

    public AudioSource TypeSound;

    int currentlyDisplayingText = 0;

    public string TextStore;

    public bool MustUpadate;

    public int MustUpdateNo;

	public bool GameControlUpadate;
	public LanguageChange LanguageChange;
	public GameControlScripts LanguageGameChange;

    void OnEnable()
    {
        if(MustUpadate == true)
        {
			if(GameControlUpadate == true)
			{
				// These calls run before the label is read below, so any text they leave in
				// TextOuput is what gets typed.
				if(LanguageGameChange != null) { LanguageGameChange.UpdateMe(MustUpdateNo); }
			}
			else
			{
				if(LanguageChange != null) { LanguageChange.UpdateMe(0); }
			}
        }

        OriginalText[0] = TextOuput.text;
        StartCoroutine(AnimateText());
    }

    void OnDisable()
    {
        // Puts the full text back so a label disabled mid-animation is not left cut short.
        TextOuput.text = OriginalText[0];
    }

    public void SkipToNextText()
    {
        StopAllCoroutines();
        currentlyDisplayingText++;

        // Wraps to the first entry after the last.
        if (currentlyDisplayingText >= OriginalText.Length)
        {
            currentlyDisplayingText = 0;
        }

        StartCoroutine(AnimateText());
    }

    IEnumerator AnimateText()
    {
        // Runs Length + 1 times so the last substring is the whole string: "Hi" shows "", "H",
        // then "Hi", 0.03 s apart.
        for (int i = 0; i < (OriginalText[currentlyDisplayingText].Length + 1); i++)
        {
            TextOuput.text = OriginalText[currentlyDisplayingText].Substring(0, i);
            TypeSound.Play();
            yield return new WaitForSeconds(0.03f);
        }
    }
}
