/*
 * Drives a sliding buff panel whose toggle button moves it between x 0 and x -550 with a
 * TweenPosition. Start enables the six buff buttons from saved values, then either slides the
 * panel toward x 0 after 2 seconds or starts checkReset. checkReset is a once-per-second countdown
 * that moves the panel back to x 0 when resetTimer runs out while the panel sits at -550. Pressing
 * the toggle also parks Hero.currentState at -1 and restores it 0.2 seconds after release.
 */
using UnityEngine;

public class buffbarengine : MonoBehaviour {
	
	public calculatrice MyCalc;
	public characterControl Hero;
	public Transform mypanel;
	public UIButton spell32;
	public UIButton spell33;
	public UIButton spell34;
	public UIButton spell35;
	public UIButton spell36;
	public UIButton spell37;
	public TweenPosition tweenMovement;
	public UISprite thisSprite;
	private bool Pressed;
	/// <summary>
	/// Hero state saved on press so that resetStatut can put it back; a -1 never overwrites it.
	/// </summary>
	private int oldStatus;
	/// <summary>
	/// Seconds left before checkReset returns the panel to x 0; at 0 it returns as soon as it sits
	/// at -550.
	/// </summary>
	public int resetTimer;
	public int baseReset = 5;
	
	void Start () {
		resetTimer = baseReset;
		MyCalc = GameObject.Find("Calculatrice").GetComponent<calculatrice>();
		Hero = GameObject.Find("Hero").GetComponent<characterControl>();
		// Reads key _25 of the loaded character's save; a 0 takes the first branch below unless
		// the arena flag is set.
		int savedLevel = PlayerPrefs.GetInt("SAVE"+PlayerPrefs.GetInt("LOADCHAR")+"_25");
		int i;
		int knownBuffs = 0;
		// i runs to 38, so keys _83 to _89 are read. Key _89 counts toward knownBuffs although no
		// button matches it.
		for (i=32; i<39; i++) {
			int j = PlayerPrefs.GetInt("SAVE"+PlayerPrefs.GetInt("LOADCHAR")+"_"+(51+i));
			if (j > 0) {
				knownBuffs++;
				if (i == 32) spell32.isEnabled = true;
				if (i == 33) spell33.isEnabled = true;
				if (i == 34) spell34.isEnabled = true;
				if (i == 35) spell35.isEnabled = true;
				if (i == 36) spell36.isEnabled = true;
				if (i == 37) spell37.isEnabled = true;
			}else{
				if (i == 32) spell32.isEnabled = false;
				if (i == 33) spell33.isEnabled = false;
				if (i == 34) spell34.isEnabled = false;
				if (i == 35) spell35.isEnabled = false;
				if (i == 36) spell36.isEnabled = false;
				if (i == 37) spell37.isEnabled = false;	
			}
		}
		
		// This branch sets no tween target, so the panel moves to whatever "to" value the tween
		// already holds.
		if (savedLevel == 0 && !MyCalc.arena) {
			resetTimer = 0;
			tweenMovement.from = new Vector3(-550,100,0);
			//animate the window
			tweenMovement.delay = 2f;
			tweenMovement.Reset ();
			tweenMovement.enabled = true;
			
		}else if (knownBuffs == 0) {
			resetTimer = 0;
			tweenMovement.from = new Vector3(-550,100,0);
			tweenMovement.to = new Vector3(0,100,0);
			//animate the window
			tweenMovement.delay = 2f;
			tweenMovement.Reset ();
			tweenMovement.enabled = true;
			
		}else{
			checkReset();
		}
	}
	
	void OnPress(bool isDown)
	{
		if (isDown) {
			Pressed = true;
			if (Hero.currentState != -1) oldStatus = Hero.currentState;
			Hero.currentState = -1;
		}else{
			if (Pressed) {
				// Hero state comes back 0.2 seconds after any release, whether or not the panel
				// moves.
				Invoke ("resetStatut", 0.2f);
				// Mid-slide positions match neither test, so a press during a tween moves nothing.
				if (mypanel.localPosition.x > -1) {
					tweenMovement.to = new Vector3(-550,100,0);
					tweenMovement.from = new Vector3(0,100,0);
					tweenMovement.delay = 0;
					tweenMovement.Reset ();
					tweenMovement.enabled = true;
					thisSprite.spriteName = "button_left";
					resetTimer = baseReset;
					CancelInvoke("checkReset");
					// Restarts the countdown: with baseReset 5, this call leaves 4 and the ticks
					// at 1 to 4 seconds bring it to 0, so the panel returns about 4 seconds after
					// the press.
					checkReset();
				}else if (mypanel.localPosition.x < -549) {
					tweenMovement.from = new Vector3(-550,100,0);
					tweenMovement.to = new Vector3(0,100,0);
					tweenMovement.delay = 0;
					tweenMovement.Reset ();
					tweenMovement.enabled = true;
					thisSprite.spriteName = "button_right";
					resetTimer = 0;
				}
			}
		}
	}
	
	void resetStatut() {
		if (oldStatus != -1) Hero.currentState = oldStatus;
	}
	
	void checkReset() {
		resetTimer--;
		if (resetTimer < 1) {
			// After the timer runs out, the check keeps polling each second until the panel is at
			// -550; it then slides the panel to 0 and ends the loop.
			if (mypanel.localPosition.x < -549) {
				tweenMovement.from = new Vector3(-550,100,0);
				tweenMovement.to = new Vector3(0,100,0);
				tweenMovement.delay = 0;
				tweenMovement.Reset ();
				tweenMovement.enabled = true;
				thisSprite.spriteName = "button_right";
				return;
			}
		}
		Invoke("checkReset",1f);
	}
	
	/// <summary>
	/// Slides the panel to -550 when any buff button is enabled and the panel is at x 0; resetTimer
	/// and the countdown are left as they are.
	/// </summary>
	public void showIfNeeded() {
		bool shown = false;
		if (spell32.isEnabled) shown = true;
		if (spell33.isEnabled) shown = true;
		if (spell34.isEnabled) shown = true;
		if (spell35.isEnabled) shown = true;
		if (spell36.isEnabled) shown = true;
		if (spell37.isEnabled) shown = true;
		
		if (shown) {
			if (mypanel.localPosition.x > -1) {
					tweenMovement.to = new Vector3(-550,100,0);
					tweenMovement.from = new Vector3(0,100,0);
					tweenMovement.delay = 0;
					tweenMovement.Reset ();
					tweenMovement.enabled = true;
					thisSprite.spriteName = "button_left";
			}
		}
	}
}
