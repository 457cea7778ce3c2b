/*
 * Fades a full-screen CanvasGroup between transparent and opaque with per-frame coroutines, then
 * deactivates CanvasObj on a timer. Each public entry point sets a starting alpha, starts a fade,
 * and schedules the deactivation or a follow-up. FadeOutToMenu fades to black, calls
 * MenuMainLoop.FadeOutEndMenu behind the black, and then fades clear again. No running coroutine
 * is stopped first, so calls that overlap drive the same alpha at once.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class Fade : MonoBehaviour {
	public CanvasGroup fadeCanvasGroup;
	 public GameObject CanvasObj;
	public MenuMainLoop MenuMainLoop;

	public void FadeClearGameBlank()
	{
		fadeCanvasGroup.alpha = 1;
	}

	public void FadeOutToMenu()
	{
		fadeCanvasGroup.alpha = 0;
		StartCoroutine(FadeBlack(1f));
		StartCoroutine(TurnGameFadeOff());
	}


	/// <summary>
	/// Speed is alpha per second: at 0.85 the fade takes about 1 / 0.85 ≈ 1.18 s, so deactivating
	/// after 1.2 s hides the canvas just after it turns clear.
	/// </summary>
	public void FadeClearGameBegin()
	{
		fadeCanvasGroup.alpha = 1;
		StartCoroutine(FadeClear(0.85f));
		StartCoroutine(TurnFadOff(1.2f));
	}

	public void FadeClearTutorialBegin()
	{
		fadeCanvasGroup.alpha = 1;
		StartCoroutine(FadeClear(0.4f));
		StartCoroutine(TurnFadOff(2.75f));
	}

	public void FadeClearBegin()
	{
		fadeCanvasGroup.alpha = 1;
		StartCoroutine(FadeClear(1f));
		StartCoroutine(TurnFadOff(1));
	}
	
	public void FadeBlackBegin()
	{
		fadeCanvasGroup.alpha = 0;
		StartCoroutine(FadeBlack(1f));
		StartCoroutine(TurnFadOff(1));
	}

	public IEnumerator FadeClear(float speed)
	{
	 
	    // The clamp pins alpha at exactly 0, which ends the loop on the frame it reaches zero.
	    while(fadeCanvasGroup.alpha > 0f)
	    {
			fadeCanvasGroup.alpha -= speed*Time.deltaTime;
			if(fadeCanvasGroup.alpha<=0f)
			{
				fadeCanvasGroup.alpha = 0f; 
			}
			yield return null;
	    }
	}
	public IEnumerator FadeBlack(float speed)
	{
	    while(fadeCanvasGroup.alpha < 1f)
	    {
	        fadeCanvasGroup.alpha += speed*Time.deltaTime;
			if(fadeCanvasGroup.alpha>=1f)
			{
				fadeCanvasGroup.alpha = 1f; 
			}
	        yield return null;
	    }
	}

	public IEnumerator TurnFadOff(float Time)
	{
		yield return new WaitForSeconds(Time);
		CanvasObj.SetActive(false);
	}

    public IEnumerator TurnGameFadeOff()
	{
        // Waits past FadeBlack(1f)'s roughly 1 s so the menu switch happens behind a fully black
        // screen, then briefly again before fading clear.
        yield return new WaitForSeconds(1.2f);
        MenuMainLoop.FadeOutEndMenu();
        yield return new WaitForSeconds(0.125f);
		FadeClearBegin();
	}

}
