/*
 * Toggles the KGFMapSystem minimap and saves the choice in the PlayerPrefs key mmActive, where 1
 * means off and 0 means on; a missing key also reads as 0.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Interaction/Button Activate")]
public class buttonMap : MonoBehaviour {
	private calculatrice myCalc;
	private bool Pressed;
	private GameObject confirmWindows;
	private KGFMapSystem minimap;
	
	void Start () {
		myCalc = GameObject.Find("Calculatrice").GetComponent<calculatrice>();
		minimap = GameObject.Find("KGFMapSystem").GetComponent<KGFMapSystem>();
		// Start only sets the on sprite; it neither sets the off sprite nor calls
		// SetMinimapEnabled.
		if (PlayerPrefs.GetInt("mmActive") == 0) {
			gameObject.GetComponent<UIButton>().tweenTarget.GetComponent<UISprite>().spriteName = "fantasy_toggle_on";
		}
	}
	
	void OnPress(bool isDown)
	{
		if (isDown) {
			Pressed = true;
		}else{
			if (Pressed) {
				Pressed = false;
				int minimapOff = PlayerPrefs.GetInt("mmActive");
				if (minimapOff == 1) {
					minimapOff = 0;
					minimap.SetMinimapEnabled(true);
					gameObject.GetComponent<UIButton>().tweenTarget.GetComponent<UISprite>().spriteName = "fantasy_toggle_on";
				}else{
					minimapOff = 1;
					minimap.SetMinimapEnabled(false);
					gameObject.GetComponent<UIButton>().tweenTarget.GetComponent<UISprite>().spriteName = "fantasy_toggle_off";
				}
				PlayerPrefs.SetInt("mmActive",minimapOff);
				// activeMap receives the same flag, so 1 there also means off.
				myCalc.activeMap = minimapOff;
				// Save writes the preference to disk at once.
				PlayerPrefs.Save();
			}
		}
	}
}
