/*
 * A menu button whose typeLink picks its job. Types 0 to 3 open fixed external pages, and type 3
 * picks a store page from the saved support value. Type 4 is a language toggle. For it, Start
 * applies the saved language and its flag sprite, and each press advances the saved language
 * through a fixed cycle.
 */
using UnityEngine;
/// <summary>
/// Custom button script.
/// </summary>

[AddComponentMenu("NGUI/Interaction/Button Activate")]
public class websiteButton : MonoBehaviour
{    
	public int typeLink=0;//0=website 1=FB 2=TWITTER 3=BUY 4=LANG
	public UISprite bouton;
	
	void Start () {
		if(typeLink==4) {
			// An unset preference reads as empty and is treated as english. An unrecognised saved
			// value leaves the language and sprite unchanged.
			if (PlayerPrefs.GetString("Langue")=="english" || PlayerPrefs.GetString("Langue")==string.Empty) { 
				Localization.instance.currentLanguage="english";
				bouton.spriteName="drapeau_anglais";
			} else if (PlayerPrefs.GetString("Langue")=="french") {
				Localization.instance.currentLanguage="french";
				bouton.spriteName="drapeau_france";
			} else if (PlayerPrefs.GetString("Langue")=="spanish") {
				Localization.instance.currentLanguage="spanish";
				bouton.spriteName="drapeau_espagne";
				
			} else if (PlayerPrefs.GetString("Langue")=="portugais") {
				Localization.instance.currentLanguage="portugais";
				bouton.spriteName="drapeau_portugal";	
					
			} else if (PlayerPrefs.GetString("Langue")=="russian") {
				Localization.instance.currentLanguage="russian";
				bouton.spriteName="drapeau_russian";	
			}
			
		}
	}
	
	
	void OnPress (bool isDown)
	{
		if (isDown) {
			if (typeLink==0) {
				Application.OpenURL("http://www.zaltano.com/deprofundis");
			} else if (typeLink==1) {
				Application.OpenURL("https://www.facebook.com/ZaltaNo");			
			} else if (typeLink==2) {
				Application.OpenURL("https://twitter.com/CalteNex");			
			} else if (typeLink==3) {
				// An unset support value reads as 0 and opens the first store page. Values other
				// than 0, 1 and 2 open nothing.
				if (PlayerPrefs.GetInt("support")==0) {
					Application.OpenURL("https://play.google.com/store/apps/details?id=com.renroto.requiem");
				} else if (PlayerPrefs.GetInt("support")==1) {
					Application.OpenURL("http://www.amazon.com/gp/product/B00BTHUCY2");
				}  else if (PlayerPrefs.GetInt("support")==2) {
					Application.OpenURL("https://itunes.apple.com/us/app/deprofundis-dungeons/id655588121");
				}
			}			  
			else if (typeLink==4) {
				// The cycle runs english, french, spanish, portugais, russian and back to english.
				// Each step is saved to PlayerPrefs, so the next Start restores it. An
				// unrecognised value changes nothing.
				if (PlayerPrefs.GetString("Langue")=="english" || PlayerPrefs.GetString("Langue")==string.Empty) { 
					PlayerPrefs.SetString("Langue","french");
					Localization.instance.currentLanguage="french";
					bouton.spriteName="drapeau_france";
				} else if (PlayerPrefs.GetString("Langue")=="french") {
					PlayerPrefs.SetString("Langue","spanish");
					Localization.instance.currentLanguage="spanish";
					bouton.spriteName="drapeau_espagne";
					
				} else if (PlayerPrefs.GetString("Langue")=="spanish") {
					PlayerPrefs.SetString("Langue","portugais");
					Localization.instance.currentLanguage="portugais";
					bouton.spriteName="drapeau_portugal";	
						
				} else if (PlayerPrefs.GetString("Langue")=="portugais") {
					PlayerPrefs.SetString("Langue","russian");
					Localization.instance.currentLanguage="russian";
					bouton.spriteName="drapeau_russian";	
				} else if (PlayerPrefs.GetString("Langue")=="russian") {
					PlayerPrefs.SetString("Langue","english");
					Localization.instance.currentLanguage="english";
					bouton.spriteName="drapeau_anglais";
				}	
			}

		}
	}
}
