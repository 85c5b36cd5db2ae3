/*
 * Toggles one of four auto-loot flags on the shared calculatrice object and shows the flag on a
 * toggle sprite. typeloot (0 to 3) picks which flag the button controls. Start restores the sprite
 * from the saved PlayerPrefs key "AUTOLOOT" plus typeloot. OnPress flips the flag on press-down
 * and writes it back under the same key.
 */
using UnityEngine; 
 
[AddComponentMenu("NGUI/Interaction/Button Activate")] 
public class autoloot : MonoBehaviour 
{
	public int typeloot;
	public UISprite background;
	private calculatrice myCalc;
 
	void Start ()
	{
		// myCalc is found by object name here, so Start must run before any press can reach it.
		myCalc = GameObject.Find("Calculatrice").GetComponent<calculatrice>();
		int myValue = 0;
		// GetInt returns 0 for a missing key, so only a saved 1 changes the sprite; otherwise the
		// sprite set in the editor stays.
		myValue = PlayerPrefs.GetInt("AUTOLOOT"+typeloot);
		if (myValue==1) background.spriteName = "fantasy_toggle_on";
		
		// With SOUNDMODE 0 the button is disabled, and OnPress also returns early, so the flag
		// cannot change.
		if (PlayerPrefs.GetInt("SOUNDMODE")==0) gameObject.GetComponent<UIButton>().isEnabled = false;
	}
  
	void OnPress (bool isDown)
	{
		if(isDown)
		{
			if (PlayerPrefs.GetInt("SOUNDMODE")==0) return;
		
			// typeloot 2 with autoloot_scrolls 0 sets it to 1, switches the sprite on and saves
			// AUTOLOOT2=1; a typeloot outside 0 to 3 matches no branch and nothing is saved.
			if (typeloot==0)
			{
				if (myCalc.autoloot_common == 0)
				{
					myCalc.autoloot_common = 1;
					background.spriteName = "fantasy_toggle_on";
				}
				else
				{
					myCalc.autoloot_common = 0;
					background.spriteName = "fantasy_toggle_off";
				}
				PlayerPrefs.SetInt("AUTOLOOT"+typeloot,myCalc.autoloot_common);
			}
			if (typeloot==1)
			{
				if (myCalc.autoloot_rares == 0)
				{
					myCalc.autoloot_rares = 1;
					background.spriteName = "fantasy_toggle_on";
				}
				else
				{
					myCalc.autoloot_rares = 0;
					background.spriteName = "fantasy_toggle_off";
				}
				PlayerPrefs.SetInt("AUTOLOOT"+typeloot,myCalc.autoloot_rares);
			}
			if (typeloot==2)
			{
				if (myCalc.autoloot_scrolls == 0)
				{
					myCalc.autoloot_scrolls = 1;
					background.spriteName = "fantasy_toggle_on";
				}
				else
				{
					myCalc.autoloot_scrolls = 0;
					background.spriteName = "fantasy_toggle_off";
				}
				PlayerPrefs.SetInt("AUTOLOOT"+typeloot,myCalc.autoloot_scrolls);
			}
			if (typeloot==3)
			{
				if (myCalc.autoloot_potions == 0)
				{
					myCalc.autoloot_potions = 1;
					background.spriteName = "fantasy_toggle_on";
				}
				else
				{
					myCalc.autoloot_potions = 0;
					background.spriteName = "fantasy_toggle_off";
				}
				PlayerPrefs.SetInt("AUTOLOOT"+typeloot,myCalc.autoloot_potions);
			}
		}
	}
}
