/*
 * Fades the CanvasGroup on this GameObject in each time it is enabled, and in or out on request,
 * at Speed alpha units per second. The Begin methods stop earlier coroutines first, so only one
 * fade changes alpha at a time.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class FadeTweener : MonoBehaviour {
	private CanvasGroup Group;
	
	public float Speed = 1;

	private void Awake()
	{
		// This is cached in Awake, which Unity runs before OnEnable, and a CanvasGroup must be on
		// the same GameObject.
		Group = GetComponent<CanvasGroup>();
	}
	
	//When parent is activated fade in
	private void OnEnable()
	{
		// Unity stops a behaviour's coroutines when its GameObject is deactivated, so no earlier
		// fade is left running here.
		Group.alpha = 0;		
		StartCoroutine(FadeIn(Speed));
	}

	public void BeginFadeIn()
	{
		StopAllCoroutines();
		Group.alpha = 0;		
		StartCoroutine(FadeIn(Speed));
	}

	public void BeginFadeOut()
	{
		StopAllCoroutines();
		Group.alpha = 1;		
		StartCoroutine(FadeOut(Speed));
	}
	
	/// <summary>
	/// At Speed 1 the fade-in takes about 1 s; the clamp stops alpha at exactly 1 so the loop ends.
	/// </summary>
	public IEnumerator FadeIn(float speed)
	{
	    while(Group.alpha < 1f)
	    {
	        Group.alpha += speed*Time.deltaTime;
			if(Group.alpha>=1f)
			{
				Group.alpha = 1f; 
			}
	        yield return null;
	    }
	}

	public IEnumerator FadeOut(float speed)
	{
	    while(Group.alpha > 0f)
	    {
	        Group.alpha -= speed*Time.deltaTime;
			if(Group.alpha<=0f)
			{
				Group.alpha = 0f; 
			}
	        yield return null;
	    }
	}
}
