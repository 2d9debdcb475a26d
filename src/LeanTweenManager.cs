/*
 * Slides on-screen panels in and out by tweening the positions of the LTRect entries in btnRect,
 * which is public so GUI code can draw at those positions. setCurrentTween maps each state to one
 * rect with its own target, delay and easing. Some tweens finish by calling PauseGame, which
 * freezes time two seconds later. The target info panel schedules its own slide-out three seconds
 * after it arrives. SharedInstance finds the scene's instance on first use and caches it.
 */
using UnityEngine;

public class LeanTweenManager : MonoBehaviour 
{	
	[HideInInspector]
	public LTRect[] btnRect;
	
	private static LeanTweenManager _instance = null;
	
	public static LeanTweenManager SharedInstance
	{
		get
		{
			if(_instance == null)
			{
				_instance = FindObjectOfType(typeof(LeanTweenManager)) as LeanTweenManager;
			}
			return _instance;
		}
		set
		{
			_instance = value;	
		}
	}
	
	private PausePage pausePage;
	private AreUSure r_u_Sure;
	
	
	/// <summary>
	/// The pause and confirm screens are looked up only in these three scenes. Elsewhere r_u_Sure
	/// stays null, so ToggleIsExitButtonClicked depends on one of them being loaded.
	/// </summary>
	void Start()
	{
		if(Application.loadedLevelName == "LevelCityDay"||Application.loadedLevelName == "Level_Beach"|| Application.loadedLevelName == "Level_Water")
		{
		pausePage = GameObject.Find("PausePage").GetComponent<PausePage>();
		r_u_Sure = GameObject.Find("AreUSure").GetComponent<AreUSure>();
		}
	}
	
	/// <summary>
	/// Each panel starts at its resting spot, mostly y = -800 (above the screen), so a move toward
	/// a positive y slides it down into view.
	/// </summary>
	private void SetToInitialState()
	{
		btnRect = new LTRect[10];		
		btnRect[0] = new LTRect(163, -800, 0, 0);
		btnRect[1] = new LTRect(163, -800, 0, 0);
		btnRect[2] = new LTRect(0, -800, 0, 0);
		btnRect[3] = new LTRect(-200, 329.4f, 0, 0);
		btnRect[4] = new LTRect(-200, 442.27f, 0, 0);
		btnRect[5] = new LTRect(298, -800, 0, 0);
		btnRect[6] = new LTRect(462.92f, -800, 0, 0);
		btnRect[7] = new LTRect(0, -800, 0, 0);
		
	}
	
	public void setCurrentTween(LEANTWEEN_STATES currentTween, bool isReturn = false)
	{
		// The rects are built on the first call, so a panel already shown keeps its place when
		// another one slides.
		if(btnRect == null || btnRect.Length == 0)
			SetToInitialState();
		switch(currentTween)
		{
			case LEANTWEEN_STATES.SHOW_WAVE_COMPLETE:
				// Starts at (163, -800) and ends at (163, 118), so the panel drops straight down
				// after a 0.1 s delay.
				LeanTween.move(btnRect[0], new Vector2(165 - 2, 118), 0.8f).setEase(LeanTweenType.easeOutQuart).setDelay(0.1f).setOnComplete(PauseGame);
				break;
			case LEANTWEEN_STATES.SHOW_WAVE_FAILED:
				LeanTween.move(btnRect[1], new Vector2(165 - 2, 118), 0.8f).setEase(LeanTweenType.easeOutQuart).setDelay(0.1f).setOnComplete(PauseGame);
				break;
			case LEANTWEEN_STATES.SHOW_LEVEL_SCREEN:
				// Only x changes: the rect moves from -200 to -5.55, and the next rect from -200
				// to -20.05 0.3 s later, giving a staggered slide-in.
				LeanTween.move(btnRect[3], new Vector2(-3+ (-2.55f), 329.4f), 0.8f).setEase(LeanTweenType.easeOutQuart).setDelay(0.5f);
				LeanTween.move(btnRect[4], new Vector2(-16.8f - 3.25f, 442.27f), 0.8f).setEase(LeanTweenType.easeOutQuart).setDelay(0.8f);
				break;
			case LEANTWEEN_STATES.SHOW_ARE_YOU_SURE_SCREEN:
				// A fresh rect at rest, so a slide-out still running moves the old one.
				btnRect[5] = new LTRect(298, -800, 0, 0);
				LeanTween.move(btnRect[5], new Vector2(292 + 6, 279f + 11f), 0.8f).setEase(LeanTweenType.easeOutQuart).setOnComplete(PauseGame);
				break;
			case LEANTWEEN_STATES.DISABLE_ARE_YOU_SURE_SCREEN:
				LeanTween.move(btnRect[5], new Vector2(0, -800), 0.8f).setEase(LeanTweenType.easeOutQuart).setDelay(0.5f);
				break;
			case LEANTWEEN_STATES.SHOW_TARGET_INFO_SCREEN:
				// The panel waits 2 s and then takes 0.8 s to arrive. DisableTargetInfo then waits
				// another 3 s before Disable sends it back to y = -800.
				LeanTween.move(btnRect[6], new Vector2(462.92f, 331.26f), 0.8f).setEase(LeanTweenType.easeInOutQuint)
					.setDelay(2f).setOnComplete(DisableTargetInfo);
				break;
			case LEANTWEEN_STATES.DISABLE_TARGET_INFO_SCREEN:
				LeanTween.move(btnRect[6], new Vector2(462.92f, -800), 0.8f).setEase(LeanTweenType.easeInQuad);
				break;
		}
	}
	
	public void PauseGame()
	{
		if(Application.loadedLevelName == "UpgradePage")
		{
			return;
		}
		// Invoke counts scaled time, so the freeze lands two seconds after the tween ends, as long
		// as time is still running.
		Invoke("Delay", 2);
	}
	
	private void Delay()
	{
		Time.timeScale = 0;
	}
	
	public void ToggleIsExitButtonClicked()
	{
		r_u_Sure.isExitButtonClicked = false;
	}
	
	public void DisableTargetInfo()
	{
		Invoke("Disable", 3);		
	}
	
	private void Disable()
	{
		
		setCurrentTween(LEANTWEEN_STATES.DISABLE_TARGET_INFO_SCREEN, false);
	}
	

}
