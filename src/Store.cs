/*
 * Runs the store screen's entrance animation. Start looks up eleven GUITexture objects by name and
 * sizes each one's pixel inset from the screen size. It then uses iTween to fade and scale the two
 * backgrounds and to slide the title and buttons to fixed positions. Each slide has its own delay,
 * so the items arrive in sequence.
 */
using UnityEngine;

public class Store : MonoBehaviour {

	private GUITexture backBtn, homeBtn, lUnlockBtn, lUnlockBuyBtn, moregameBtn, NAdsBtn, NAdsBuyBtn, soundBtn, storeBg, title, boardBg;
	private bool onTimeclick;

	private Vector3 _menuPos = new Vector3(0.0f, 0.0f, 1);
	private Vector3 _titlePos = new Vector3(0.37f, 0.8f, 1);
	/// <summary>
	/// Only x and y of these targets are passed to iTween. GUITexture transforms sit in viewport
	/// space, where 0 to 1 spans the screen, so 0.27 is 27% of the way across.
	/// </summary>
	private Vector3 _noAdsPos = new Vector3(0.27f, 0.22f, 6);
	private Vector3 _uLockPos = new Vector3(0.495f, 0.22f, 6);
	private Vector3 _noAdsBuyPos = new Vector3(0.30f, 0.16f, 7);
	private Vector3 _uLockBuyPos = new Vector3(0.522f, 0.16f, 7);
	private Vector3 _homePos = new Vector3(0.75f, 0.78f, 4f);
	private Vector3 _soundPos = new Vector3(0.65f, 0.78f, 4f);
	private Vector3 _morePos = new Vector3(0.86f, 0.78f, 4f);
	private Vector3 _backPos = new Vector3(0.0f, 0.82f, 4f);

	// Use this for initialization
	void Start () {
		storeBg = GameObject.Find ("StoreBg").guiTexture;
		// The background's inset covers the whole screen in pixels.
		storeBg.pixelInset = new Rect (0, 0, Screen.width, Screen.height);
		
		title = GameObject.Find ("Title").guiTexture;
		// Height comes from width as well, so the shape stays the same on any screen. On a
		// 1280-wide screen this is about 366 by 142 pixels.
		title.pixelInset = new Rect (0, 0, Screen.width/3.5f, Screen.width/9);
		
		backBtn = GameObject.Find ("BackBtn").guiTexture;
		// Screen.width is an int, so these divisions truncate. On a 1280-wide screen this gives
		// 213 by 116.
		backBtn.pixelInset = new Rect (0, 0, Screen.width/6, Screen.width/11);
		
		homeBtn = GameObject.Find ("HomeBtn").guiTexture;
		homeBtn.pixelInset = new Rect (0, 0, Screen.width/9.5f, Screen.width/10);
		
		lUnlockBtn = GameObject.Find ("LUnlockBtn").guiTexture;
		lUnlockBtn.pixelInset = new Rect (0, 0, Screen.width/4.5f, Screen.width/3.2f);
		
		lUnlockBuyBtn = GameObject.Find ("LUnlockBuyBtn").guiTexture;
		lUnlockBuyBtn.pixelInset = new Rect (0, 0, Screen.width/6, Screen.width/14);
		
		moregameBtn = GameObject.Find ("MoreGameBtn").guiTexture;
		moregameBtn.pixelInset = new Rect (0, 0, Screen.width/10, Screen.width/10);
		
		NAdsBtn = GameObject.Find ("NoAdsBtn").guiTexture;
		NAdsBtn.pixelInset = new Rect (0, 0, Screen.width/4.5f, Screen.width/3.2f);
		
		NAdsBuyBtn = GameObject.Find ("NoAdsBuyBtn").guiTexture;
		NAdsBuyBtn.pixelInset = new Rect (0, 0, Screen.width/6, Screen.width/14);
		
		soundBtn = GameObject.Find ("SoundBtn").guiTexture;
		soundBtn.pixelInset = new Rect (0, 0, Screen.width/10, Screen.width/10);
		
		boardBg = GameObject.Find ("BoardBg").guiTexture;
		boardBg.pixelInset = new Rect (0, 0, Screen.width/2, Screen.width/3);
		
		iTween.FadeTo (storeBg.gameObject, iTween.Hash("alpha", 1, "time", 0.8f, "delay", 0.1, "easetype", "easeOutQuint"));
		// The transform scale is tweened to zero so that each texture's size comes only from the
		// pixel inset set above.
		iTween.ScaleTo (storeBg.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.8f, "delay", 0.1,"easetype", "easeOutQuint"));
		iTween.FadeTo (boardBg.gameObject, iTween.Hash("alpha", 1, "time", 0.8f, "delay", 0.1, "easetype", "easeOutQuint"));
		iTween.ScaleTo (boardBg.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.8f, "delay", 0.1,"easetype", "easeOutQuint"));

		//---main store---
		iTween.MoveTo (NAdsBtn.gameObject, iTween.Hash("x", _noAdsPos.x, "y", _noAdsPos.y, "time", 0.4, "delay", 0.8, "easetype", "easeOutQuint"));
		iTween.MoveTo (lUnlockBtn.gameObject, iTween.Hash("x", _uLockPos.x, "y", _uLockPos.y, "time", 0.4, "delay", 0.8, "easetype", "easeOutQuint"));
		iTween.MoveTo (NAdsBuyBtn.gameObject, iTween.Hash("x", _noAdsBuyPos.x, "y", _noAdsBuyPos.y, "time", 0.4, "delay", 0.8, "easetype", "easeOutQuint"));
		iTween.MoveTo (lUnlockBuyBtn.gameObject, iTween.Hash("x", _uLockBuyPos.x, "y", _uLockBuyPos.y, "time", 0.4, "delay", 0.8, "easetype", "easeOutQuint"));
		
		//---top icons---
		iTween.MoveTo (title.gameObject, iTween.Hash("x", _titlePos.x, "y", _titlePos.y, "time", 0.4, "delay", 0.5, "easetype", "easeOutQuint"));
		// The top icons are staggered at 0.9, 1.0, 1.1 and 1.2 seconds. Each move lasts 0.4
		// seconds, so the back button settles last, at 1.6 seconds.
		iTween.MoveTo (homeBtn.gameObject, iTween.Hash("x", _homePos.x, "y", _homePos.y, "time", 0.4, "delay", 1, "easetype", "easeOutQuint"));
		iTween.MoveTo (moregameBtn.gameObject, iTween.Hash("x", _morePos.x, "y", _morePos.y, "time", 0.4, "delay", 1.1, "easetype", "easeOutQuint"));
		iTween.MoveTo (soundBtn.gameObject, iTween.Hash("x", _soundPos.x, "y", _soundPos.y, "time", 0.4, "delay", 0.9, "easetype", "easeOutQuint"));
		iTween.MoveTo (backBtn.gameObject, iTween.Hash("x", _backPos.x, "y", _backPos.y, "time", 0.4, "delay", 1.2, "easetype", "easeOutQuint"));
	}
	
	// Update is called once per frame
	void Update () {
		
	}

}
