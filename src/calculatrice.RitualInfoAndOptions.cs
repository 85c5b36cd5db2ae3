/*
 * Builds the colour-tagged, localised tooltip text for seven ritual spells from the player's
 * levels in PlayerSpells slots 31 to 37, and runs the options menu and story pop-ups. Settings
 * live in PlayerPrefs: the toggle and checkbox handlers write them, and InitSettings reads them
 * back to set the checkboxes, sprites and mute state when the UI starts. The two-state toggles
 * (music, sound, barrel targeting) store 0 for on and 1 for off, so a key that was never written
 * reads as on. Story pop-ups are shown once per character and story index, and each one pauses the
 * game by setting Time.timeScale to 0.
 */
using UnityEngine;
using System;

public partial class calculatrice : MonoBehaviour {
	
	/// <summary>
	/// Spell 1 to 7 reads PlayerSpells[30+spell]. The current-level block appears only from level 1
	/// up, and the next-level block only below level 20, so a level-20 spell lists its current
	/// values alone. The next-level figures reuse each formula with the level raised by one. Any
	/// other spell value adds no spell block.
	/// </summary>
	public string getSpellsInfo_ritual(int spell,int level) {
		// The bracketed hex codes are NGUI label colour tags: gold for the title, light grey for
		// text, blue for stat names, white for values.
		string info="[FFD700]";
		int amount;
		if(spell==1) {
			info += Localization.instance.Get("SPELL_31")+"\r\n";
			info += "[EFEFEF]"+Localization.instance.Get("SPELL_31_DESC")+"\r\n";
			if(PlayerSpells[31]>0){
				info += "[4169E1]"+Localization.instance.Get("GAME_ACTUAL_LEVEL")+" "+PlayerSpells[31]+"\r\n";
				// MP cost starts at 3 at level 1 and adds 7 per level, so level 3 costs 3+2*7=17,
				// with HP 10+2*17=44.
				amount = 3+((PlayerSpells[31]-1)*7);
				info += "[4169E1]"+Localization.instance.Get("STATS_MP")+" [FFFFFF]"+amount+"\r\n";
				amount = 10+((PlayerSpells[31]-1)*17);
				info += "[4169E1]"+Localization.instance.Get("STATS_HP")+" [FFFFFF]"+amount+"\r\n";
			}
			if(PlayerSpells[31]<20){		
			info += "\r\n";
			info += "[EFEFEF]"+Localization.instance.Get("GAME_NEXT_LEVEL")+"  \r\n";
			// The unshifted level here yields next-level values, so level 3 shows 3+3*7=24 MP and
			// 10+3*17=61 HP, and level 0 shows the level-1 values, 3 and 10.
			amount = 3+(PlayerSpells[31]*7);
			info += "[4169E1]"+Localization.instance.Get("STATS_MP")+" [FFFFFF]"+amount+"\r\n";
			amount = 10+(PlayerSpells[31]*17);
			info += "[4169E1]"+Localization.instance.Get("STATS_HP")+" [FFFFFF]"+amount+"\r\n";	
			}
		}
		else if(spell==2) {
			info += Localization.instance.Get("SPELL_32")+"\r\n";
			info += "[EFEFEF]"+Localization.instance.Get("SPELL_32_DESC")+"\r\n";
			if(PlayerSpells[32]>0){
				info += "[4169E1]"+Localization.instance.Get("GAME_ACTUAL_LEVEL")+" "+PlayerSpells[32]+"\r\n";
				amount = 3+((PlayerSpells[32]-1)*10);
				info += "[4169E1]"+Localization.instance.Get("STATS_MP")+" [FFFFFF]"+amount+"\r\n";
				// Armor has no base term: level 4 gives 27*4=108, and the next-level line gives
				// 27*5=135.
				amount = 27*PlayerSpells[32];
				info += "[4169E1]"+Localization.instance.Get("STATS_ARMOR")+" [FFFFFF]"+amount+"\r\n";
			}
			if(PlayerSpells[32]<20){
				
			info += "\r\n";
			info += "[EFEFEF]"+Localization.instance.Get("GAME_NEXT_LEVEL")+"  \r\n";
			amount = 3+(PlayerSpells[32]*10);
			info += "[4169E1]"+Localization.instance.Get("STATS_MP")+" [FFFFFF]"+amount+"\r\n";
			amount = 27*(PlayerSpells[32]+1);
			info += "[4169E1]"+Localization.instance.Get("STATS_ARMOR")+" [FFFFFF]"+amount+"\r\n";
			}
		}
		else if(spell==3) {
			info += Localization.instance.Get("SPELL_33")+"\r\n";
			info += "[EFEFEF]"+Localization.instance.Get("SPELL_33_DESC")+"\r\n";
			if(PlayerSpells[33]>0){
				info += "[4169E1]"+Localization.instance.Get("GAME_ACTUAL_LEVEL")+" "+PlayerSpells[33]+"\r\n";
				amount = 3+((PlayerSpells[33]-1)*7);
				info += "[4169E1]"+Localization.instance.Get("STATS_MP")+" [FFFFFF]"+amount+"\r\n";
				// Damage is 20 per level with no base: level 2 deals 40, and the next level shows
				// 60.
				amount = 20*PlayerSpells[33];
				info += "[4169E1]"+Localization.instance.Get("GAME_DMG")+" [FFFFFF]"+amount+"\r\n";
			}
			if(PlayerSpells[33]<20){

			info += "\r\n";
			info += "[EFEFEF]"+Localization.instance.Get("GAME_NEXT_LEVEL")+"  \r\n";
			amount = 3+(PlayerSpells[33]*7);
			info += "[4169E1]"+Localization.instance.Get("STATS_MP")+" [FFFFFF]"+amount+"\r\n";
			amount = 20*(PlayerSpells[33]+1);
			info += "[4169E1]"+Localization.instance.Get("GAME_DMG")+" [FFFFFF]"+amount+"\r\n";
			}
		}
		else if(spell==4) {
			info += Localization.instance.Get("SPELL_34")+"\r\n";
			info += "[EFEFEF]"+Localization.instance.Get("SPELL_34_DESC")+"\r\n";
			if(PlayerSpells[34]>0){
				info += "[4169E1]"+Localization.instance.Get("GAME_ACTUAL_LEVEL")+" "+PlayerSpells[34]+"\r\n";
				amount = 3+((PlayerSpells[34]-1)*7);
				info += "[4169E1]"+Localization.instance.Get("STATS_MP")+" [FFFFFF]"+amount+"\r\n";
				// Damage is 21 per level: level 3 gives 63, next level 84.
				amount = 21*PlayerSpells[34];
				info += "[4169E1]"+Localization.instance.Get("GAME_DMG")+" [FFFFFF]"+amount+"\r\n";
			}
			if(PlayerSpells[34]<20){
			info += "\r\n";
			info += "[EFEFEF]"+Localization.instance.Get("GAME_NEXT_LEVEL")+"  \r\n";
			amount = 3+(PlayerSpells[34]*7);
			info += "[4169E1]"+Localization.instance.Get("STATS_MP")+" [FFFFFF]"+amount+"\r\n";
			amount = 21*(PlayerSpells[34]+1);
			info += "[4169E1]"+Localization.instance.Get("GAME_DMG")+" [FFFFFF]"+amount+"\r\n";
			}
		}
		else if(spell==5) {
			info += Localization.instance.Get("SPELL_35")+"\r\n";
			info += "[EFEFEF]"+Localization.instance.Get("SPELL_35_DESC")+"\r\n";
			if(PlayerSpells[35]>0){
				info += "[4169E1]"+Localization.instance.Get("GAME_ACTUAL_LEVEL")+" "+PlayerSpells[35]+"\r\n";
				// This spell's MP cost starts at 10 and adds 10 per level, and its effect is a
				// percentage at 3 per level, so level 5 costs 50 MP and shows 15%.
				amount = 10+((PlayerSpells[35]-1)*10);
				info += "[4169E1]"+Localization.instance.Get("STATS_MP")+" [FFFFFF]"+amount+"\r\n";
				amount = 3*PlayerSpells[35];
				info += "[4169E1]"+Localization.instance.Get("GAME_MANADAMAGES")+" [FFFFFF]"+amount+"%\r\n";
			}
			if(PlayerSpells[35]<20){
			info += "\r\n";
			info += "[EFEFEF]"+Localization.instance.Get("GAME_NEXT_LEVEL")+"  \r\n";
			amount = 10+(PlayerSpells[35]*10);
			info += "[4169E1]"+Localization.instance.Get("STATS_MP")+" [FFFFFF]"+amount+"\r\n";
			amount = 3*(PlayerSpells[35]+1);
			info += "[4169E1]"+Localization.instance.Get("GAME_MANADAMAGES")+" [FFFFFF]"+amount+"%\r\n";
			}
		}
		else if(spell==6) {
			info += Localization.instance.Get("SPELL_36")+"\r\n";
			info += "[EFEFEF]"+Localization.instance.Get("SPELL_36_DESC")+"\r\n";
			if(PlayerSpells[36]>0){
				info += "[4169E1]"+Localization.instance.Get("GAME_ACTUAL_LEVEL")+" "+PlayerSpells[36]+"\r\n";
				// MP adds 8 per level, and speed is 9% per level: level 2 gives 11 MP and 18%.
				amount = 3+((PlayerSpells[36]-1)*8);
				info += "[4169E1]"+Localization.instance.Get("STATS_MP")+" [FFFFFF]"+amount+"\r\n";
				amount = 9*PlayerSpells[36];
				info += "[4169E1]"+Localization.instance.Get("STATS_SPEED")+" [FFFFFF]"+amount+"%\r\n";
			}
			if(PlayerSpells[36]<20){
			info += "\r\n";
			info += "[EFEFEF]"+Localization.instance.Get("GAME_NEXT_LEVEL")+"  \r\n";
			amount = 3+(PlayerSpells[36]*8);
			info += "[4169E1]"+Localization.instance.Get("STATS_MP")+" [FFFFFF]"+amount+"\r\n";
			amount = 9*(PlayerSpells[36]+1);
			info += "[4169E1]"+Localization.instance.Get("STATS_SPEED")+" [FFFFFF]"+amount+"%\r\n";
			}
		}
		else if(spell==7) {
			info += Localization.instance.Get("SPELL_37")+"\r\n";
			info += "[EFEFEF]"+Localization.instance.Get("SPELL_37_DESC")+"\r\n";
			if(PlayerSpells[37]>0){
				info += "[4169E1]"+Localization.instance.Get("GAME_ACTUAL_LEVEL")+" "+PlayerSpells[37]+"\r\n";
				// MP adds 19 per level: level 2 gives 22 MP, speed 24 and damage 48. Unlike spell
				// 6, this speed value is printed with no percent sign.
				amount = 3+((PlayerSpells[37]-1)*19);
				info += "[4169E1]"+Localization.instance.Get("STATS_MP")+" [FFFFFF]"+amount+"\r\n";
				amount = 12*PlayerSpells[37];
				info += "[4169E1]"+Localization.instance.Get("STATS_SPEED")+" [FFFFFF]"+amount+"\r\n";
				amount = 24*PlayerSpells[37];
				info += "[4169E1]"+Localization.instance.Get("GAME_DMG")+" [FFFFFF]"+amount+"\r\n";
			}
			if(PlayerSpells[37]<20){
			info += "\r\n";
			info += "[EFEFEF]"+Localization.instance.Get("GAME_NEXT_LEVEL")+"  \r\n";
			amount = 3+(PlayerSpells[37]*19);
			info += "[4169E1]"+Localization.instance.Get("STATS_MP")+" [FFFFFF]"+amount+"\r\n";
			amount = 12*(PlayerSpells[37]+1);
			info += "[4169E1]"+Localization.instance.Get("STATS_SPEED")+" [FFFFFF]"+amount+"\r\n";
			amount = 24*(PlayerSpells[37]+1);
			info += "[4169E1]"+Localization.instance.Get("GAME_DMG")+" [FFFFFF]"+amount+"\r\n";
			}
		}
		// The GAME_LAST5MINUTES footer is added for every spell value above 1, so spell 1 never
		// shows it.
		if(spell>1){
		info += "\r\n[FFFFFF]"+Localization.instance.Get("GAME_LAST5MINUTES");
		}
		return info;
	}
	public void switchmusic(){
		
		// Both objects must be active in the scene, because GameObject.Find returns only active
		// objects and the GetComponent calls would fail on null.
		UIButton btn = GameObject.Find("01_MUSIC").GetComponent<UIButton>();
		AudioSource snd_music = GameObject.Find("AUDIO_MUSIC").GetComponent<AudioSource>();
		
		// A stored 0, including a key never written, means music is playing, so this branch mutes
		// the source and records 1 (off). The button sprite is switched to match.
		if(PlayerPrefs.GetInt("CONFIG_MUSIC")==0) {
			snd_music.mute = true;
			PlayerPrefs.SetInt("CONFIG_MUSIC",1);
			btn.tweenTarget.GetComponent<UISprite>().spriteName = "fantasy_toggle_off";
		}
		else {
			snd_music.mute = false;
			PlayerPrefs.SetInt("CONFIG_MUSIC",0);
			btn.tweenTarget.GetComponent<UISprite>().spriteName = "fantasy_toggle_on";
		}
		// Save writes the flipped flag to disk at once, so it survives a restart.
		PlayerPrefs.Save();
	}
	public void switchsound(){
		
		
		UIButton btn = GameObject.Find("02_SOUND").GetComponent<UIButton>();
		AudioSource snd_sounds = GameObject.Find("AUDIO_EFFECTS").GetComponent<AudioSource>();
		
		if(PlayerPrefs.GetInt("CONFIG_SOUND")==0) {
			snd_sounds.mute = true;
			// NGUITools.soundVolume is set as well as the effects source, so NGUI's own interface
			// sounds go silent with the game effects.
			NGUITools.soundVolume = 0f;
			PlayerPrefs.SetInt("CONFIG_SOUND",1);
			btn.tweenTarget.GetComponent<UISprite>().spriteName = "fantasy_toggle_off";
		}
		else {
			snd_sounds.mute = false;
			NGUITools.soundVolume = 1f;
			PlayerPrefs.SetInt("CONFIG_SOUND",0);
			btn.tweenTarget.GetComponent<UISprite>().spriteName = "fantasy_toggle_on";
		}
		PlayerPrefs.Save();
	}
	public void QualityLow(){
		// Acting only when this checkbox is checked means the uncheck event from the previously
		// selected quality box does nothing.
		if(GameObject.Find("04_QUALITY_LOW").GetComponent<UICheckbox>().isChecked==true){
			genericQuality = -1;
			// genericQuality is set on every call, but the stored value and the Unity quality
			// level change only when the stored choice differs. The Unity indices are 1 for low, 3
			// for medium and 5 for high.
			if(PlayerPrefs.GetInt("CONFIG_QUALITY")!=-1){
				PlayerPrefs.SetInt("CONFIG_QUALITY",-1);
				PlayerPrefs.Save();
				QualitySettings.SetQualityLevel(1);
			}
		}
	}
	public void QualityMed(){
		if(GameObject.Find("04_QUALITY_MED").GetComponent<UICheckbox>().isChecked==true){
			genericQuality = 0;
			if(PlayerPrefs.GetInt("CONFIG_QUALITY")!=0){
				PlayerPrefs.SetInt("CONFIG_QUALITY",0);
				PlayerPrefs.Save();
				QualitySettings.SetQualityLevel(3);
			}
		}
	}
	public void QualityHi(){
		// Screens narrower than 1000 pixels cannot use high quality: the medium box is forced on,
		// the high box off, and 0 with Unity level 3 is stored instead.
		if(Screen.width<1000){
			highDef = false;
			GameObject.Find("04_QUALITY_MED").GetComponent<UICheckbox>().isChecked = true;
			GameObject.Find("04_QUALITY_HIGH").GetComponent<UICheckbox>().isChecked = false;
			if(PlayerPrefs.GetInt("CONFIG_QUALITY")!=0){
				PlayerPrefs.SetInt("CONFIG_QUALITY",0);
				PlayerPrefs.Save();
				QualitySettings.SetQualityLevel(3);
			}
		}
		else if(GameObject.Find("04_QUALITY_HIGH").GetComponent<UICheckbox>().isChecked==true){
			highDef = true;
			genericQuality = 1;
			if(PlayerPrefs.GetInt("CONFIG_QUALITY")!=1){
				PlayerPrefs.SetInt("CONFIG_QUALITY",1);
				PlayerPrefs.Save();
				QualitySettings.SetQualityLevel(5);
			}
		}
	}
	public void CameraClose(){
		// The camera choice is stored as -1, 0 or 1 in both PlayerPrefs and Hero.CONFIG_CAMERA,
		// and "Eraser" is moved to a fixed local position for each distance. The far setting also
		// pushes it to z 6.5 instead of 4.
		if(GameObject.Find("05_CAM_CLOSE").GetComponent<UICheckbox>().isChecked==true){
			PlayerPrefs.SetInt("CONFIG_CAMERA",-1);
			Hero.CONFIG_CAMERA = -1;
			GameObject.Find("Eraser").transform.localPosition = new Vector3(0.25f,-1.5f,4f);
		}
	}
	public void CameraNormal(){
		if(GameObject.Find("05_CAM_NORMAL").GetComponent<UICheckbox>().isChecked==true){
			PlayerPrefs.SetInt("CONFIG_CAMERA",0);
			Hero.CONFIG_CAMERA = 0;
			GameObject.Find("Eraser").transform.localPosition = new Vector3(0.55f,-1f,4f);
		}
	}
	public void CameraFar(){
		if(GameObject.Find("05_CAM_FAR").GetComponent<UICheckbox>().isChecked==true){
			PlayerPrefs.SetInt("CONFIG_CAMERA",1);
			Hero.CONFIG_CAMERA = 1;
			GameObject.Find("Eraser").transform.localPosition = new Vector3(0.2f,-1.3f,6.5f);
		}
	}
	public void ControlTouch(){
		// Touch mode (stored 0) turns off the main camera's GUILayer and disables whichever
		// joystick components exist, then sets Hero.Joymode to 0.
		if(GameObject.Find("03_CONTROL_TOUCH").GetComponent<UICheckbox>().isChecked==true){
			PlayerPrefs.SetInt("CONFIG_CONTROL",0);
			GameObject.Find("CAMERA_MAIN").GetComponent<GUILayer>().enabled=false;
			if(GameObject.Find("JoystickTouch")){
				GameObject.Find("JoystickTouch").GetComponent<JoystickCircle>().enabled = false;
			}
			if(GameObject.Find("JoystickWeb")){
				GameObject.Find("JoystickWeb").GetComponent<JoystickCircleForWeb>().enabled = false;
			}
			if(GameObject.Find("JoystickTouch")){
				GameObject.Find("JoystickTouch").GetComponent<JoystickCircle>().enabled = false;
			}
			if(GameObject.Find("JoystickWeb")){
				GameObject.Find("JoystickWeb").GetComponent<JoystickCircleForWeb>().enabled = false;
			}
			Hero.Joymode = 0;
		}
	}
	public void ControlJoystick(){
		// Joystick mode (stored 1) re-enables the GUILayer and any joystick components that are
		// present, and sets Hero.Joymode to 1.
		if(GameObject.Find("03_CONTROL_JOYSTICK").GetComponent<UICheckbox>().isChecked==true){
			PlayerPrefs.SetInt("CONFIG_CONTROL",1);
			GameObject.Find("CAMERA_MAIN").GetComponent<GUILayer>().enabled=true;
			if(GameObject.Find("JoystickTouch")){
				GameObject.Find("JoystickTouch").GetComponent<JoystickCircle>().enabled = true;
			}
			if(GameObject.Find("JoystickWeb")){
				GameObject.Find("JoystickWeb").GetComponent<JoystickCircleForWeb>().enabled = true;
			}
			Hero.Joymode = 1;
		}
	}
	public void BarreLeft(){
		// The left layout (stored 0) resets the HP and MP bars to unrotated positions. Each fill
		// is placed 5 units left of its base and slightly offset vertically.
		if(GameObject.Find("05_BARRES_LEFT").GetComponent<UICheckbox>().isChecked==true){
			PlayerPrefs.SetInt("BARRE_POSITION",0);
			barPosition = 0;
			GameObject.Find("HP_Base").transform.localPosition = new Vector3(0f,-195.8f,0f);
			GameObject.Find("HP_Base").transform.eulerAngles = new Vector3(0f,0f,0f);
			GameObject.Find("HP_Current").transform.localPosition = new Vector3(-5f,-195f,0f);
			GameObject.Find("HP_Current").transform.eulerAngles = new Vector3(0f,0f,0f);
			GameObject.Find("MP_Base").transform.localPosition = new Vector3(0,-603f,0f);
			GameObject.Find("MP_Base").transform.eulerAngles = new Vector3(0f,0f,0f);
			GameObject.Find("MP_Current").transform.localPosition = new Vector3(-5f,-600f,0f);
			GameObject.Find("MP_Current").transform.eulerAngles = new Vector3(0f,0f,0f);
		}
	}
	public void BarreUp(){
		if(GameObject.Find("05_BARRES_UP").GetComponent<UICheckbox>().isChecked==true){
			PlayerPrefs.SetInt("BARRE_POSITION",1);
			barPosition = 1;
			// The up layout rotates every bar 90 degrees about z and places HP at x 400 and MP at
			// x 800.
			GameObject.Find("HP_Base").transform.localPosition = new Vector3(400f,0f,0f);
			GameObject.Find("HP_Base").transform.eulerAngles = new Vector3(0f,0f,90f);
			// When support equals 2, each fill sits 55 units further left than otherwise: 343
			// instead of 398, and 743 instead of 798.
			if(support!=2){
				GameObject.Find("HP_Current").transform.localPosition = new Vector3(398f,-5f,0f);		
			}
			else{
				GameObject.Find("HP_Current").transform.localPosition = new Vector3(343f,-5f,0f);
			}
			GameObject.Find("HP_Current").transform.eulerAngles = new Vector3(0f,0f,90f);
			GameObject.Find("MP_Base").transform.localPosition = new Vector3(800f,0f,0f);
			GameObject.Find("MP_Base").transform.eulerAngles = new Vector3(0f,0f,90f);
			if(support!=2){
				GameObject.Find("MP_Current").transform.localPosition = new Vector3(798f,-5f,0f);
			}
			else {
				GameObject.Find("MP_Current").transform.localPosition = new Vector3(743f,-5f,0f);
			}
			GameObject.Find("MP_Current").transform.eulerAngles = new Vector3(0f,0f,90f);
			
			
			
		}
	}
	public void switchbarreltarget() {
		
		UIButton btn = GameObject.Find("08_TARGETBARRELS").GetComponent<UIButton>();
		// As with music, a stored 1 means off, so finding 1 turns targeting on (autoBarrils true)
		// and stores 0.
		if(PlayerPrefs.GetInt("CONFIG_AUTOBARILS")==1) {
			btn.tweenTarget.GetComponent<UISprite>().spriteName = "fantasy_toggle_on";
			autoBarrils = true;
			PlayerPrefs.SetInt("CONFIG_AUTOBARILS",0);
			
		}
		else {
			btn.tweenTarget.GetComponent<UISprite>().spriteName = "fantasy_toggle_off";
			autoBarrils = false;
			PlayerPrefs.SetInt("CONFIG_AUTOBARILS",1);		
		}
		PlayerPrefs.Save();
	}
	
	//autoloot
	private void InitSettings(){
		
		// The four autoloot flags are copied as raw ints. A key never written reads as 0.
		autoloot_common = PlayerPrefs.GetInt("AUTOLOOT0");
		autoloot_rares = PlayerPrefs.GetInt("AUTOLOOT1");
		autoloot_scrolls = PlayerPrefs.GetInt("AUTOLOOT2");
		autoloot_potions = PlayerPrefs.GetInt("AUTOLOOT3");
		
		//music and sound settings
		UIButton btn = GameObject.Find("01_MUSIC").GetComponent<UIButton>();
		// Music is muted only for a stored 1. Otherwise only the sprite is set and the audio
		// source is left as it is.
		if(PlayerPrefs.GetInt("CONFIG_MUSIC")==1) {
			btn.tweenTarget.GetComponent<UISprite>().spriteName = "fantasy_toggle_off";
			AudioSource snd_music = GameObject.Find("AUDIO_MUSIC").GetComponent<AudioSource>();
			snd_music.mute = true;
		}
		else {
			btn.tweenTarget.GetComponent<UISprite>().spriteName = "fantasy_toggle_on";
		}
		UIButton btn1 = GameObject.Find("02_SOUND").GetComponent<UIButton>();
		// Sound off also zeroes the NGUI sound volume, matching the state switchsound produces.
		if(PlayerPrefs.GetInt("CONFIG_SOUND")==1) {
			btn1.tweenTarget.GetComponent<UISprite>().spriteName = "fantasy_toggle_off";
			AudioSource snd_sounds = GameObject.Find("AUDIO_EFFECTS").GetComponent<AudioSource>();
			snd_sounds.mute = true;
			PlayerPrefs.SetInt("CONFIG_SOUND",1);
			NGUITools.soundVolume = 0f;
		}
		else {
			btn1.tweenTarget.GetComponent<UISprite>().spriteName = "fantasy_toggle_on";
		}
		UIButton btn2 = GameObject.Find("08_TARGETBARRELS").GetComponent<UIButton>();
		// autoBarrils is set false only for a stored 1. For any other value the field keeps its
		// current value and only the sprite shows on.
		if(PlayerPrefs.GetInt("CONFIG_AUTOBARILS")==1) {
			btn2.tweenTarget.GetComponent<UISprite>().spriteName = "fantasy_toggle_off";
			autoBarrils = false;
		}
		else {
			btn2.tweenTarget.GetComponent<UISprite>().spriteName = "fantasy_toggle_on";
		}
		//control
		if(PlayerPrefs.GetInt("CONFIG_CONTROL")==0){
			// Only a stored 0 selects touch, so any other stored value checks the joystick box.
			UICheckbox check1 = GameObject.Find("03_CONTROL_TOUCH").GetComponent<UICheckbox>();
			check1.isChecked = true;
		}
		else {
			UICheckbox check2 = GameObject.Find("03_CONTROL_JOYSTICK").GetComponent<UICheckbox>();
			check2.isChecked = true;
		}
		//quality
		if(PlayerPrefs.GetInt("CONFIG_QUALITY")==0){
			// 0 selects medium and 1 selects high. Any other value, including -1 and out-of-range
			// numbers, falls through to low.
			UICheckbox check1 = GameObject.Find("04_QUALITY_MED").GetComponent<UICheckbox>();
			check1.isChecked = true;
		}
		else if(PlayerPrefs.GetInt("CONFIG_QUALITY")==1){
			UICheckbox check2 = GameObject.Find("04_QUALITY_HIGH").GetComponent<UICheckbox>();
			check2.isChecked = true;
		}
		else {
			UICheckbox check3 = GameObject.Find("04_QUALITY_LOW").GetComponent<UICheckbox>();
			check3.isChecked = true;		
		}
		//bars pos
		if(PlayerPrefs.GetInt("BARRE_POSITION")==0){
			// Any non-zero stored position is treated as the up layout, and barPosition is set to
			// match the checked box.
			barPosition = 0;
			UICheckbox check1 = GameObject.Find("05_BARRES_LEFT").GetComponent<UICheckbox>();
			check1.isChecked = true;
		}
		else {
			barPosition = 1;
			UICheckbox check1 = GameObject.Find("05_BARRES_UP").GetComponent<UICheckbox>();
			check1.isChecked = true;
		}
		
		//camera
		if(PlayerPrefs.GetInt("CONFIG_CAMERA")==-1){
			// Only -1, 0 and 1 are handled. An unwritten key reads as 0 (normal), and any other
			// value leaves all three boxes and Hero.CONFIG_CAMERA unchanged.
			UICheckbox check1 = GameObject.Find("05_CAM_CLOSE").GetComponent<UICheckbox>();
			check1.isChecked = true;
			Hero.CONFIG_CAMERA = -1;
		}
		else if(PlayerPrefs.GetInt("CONFIG_CAMERA")==0){
			UICheckbox check2 = GameObject.Find("05_CAM_NORMAL").GetComponent<UICheckbox>();
			check2.isChecked = true;
			Hero.CONFIG_CAMERA = 0;
		}
		else if(PlayerPrefs.GetInt("CONFIG_CAMERA")==1){
			UICheckbox check3 = GameObject.Find("05_CAM_FAR").GetComponent<UICheckbox>();
			check3.isChecked = true;
			Hero.CONFIG_CAMERA = 1;
		}
	}
	
	public void changeTuto(){
		// 100 is used as a sentinel, so the tutorial is activated only on the first call that
		// finds another value. Later calls do nothing.
		if(PlayerPrefs.GetInt("TUTORIEL")!=100){
			PlayerPrefs.SetInt("TUTORIEL",100);			
			GameObject.Find("Tutoriel").GetComponent<UITuto>().activate();
		}
	}
	
	public void showStory(int story){
		//display the story window
		if(PlayerPrefs.GetInt("STORY"+PlayerPrefs.GetInt("LOADCHAR")+"_"+story)==0){
			UILabel storyLabel = GameObject.Find("Story_Label").GetComponent<UILabel>();			
			staticPanel(false);
			if(story==0) {
				// Story 0 also sets Hero.currentState to -3 and hides every window before its text
				// is filled in.
				Hero.currentState = -3;
				hideWindow("all");				
				string value =Localization.instance.Get("STORY_0");
				// Stories 0, 3, 8 and 13 replace the %%%PLAYERNAME%%% placeholder in the localised
				// text with PlayerName.
				value = value.Replace("%%%PLAYERNAME%%%",PlayerName);
				storyLabel.text = value;
			}
			else if(story==1) {
				storyLabel.text = Localization.instance.Get("STORY_1");
			}
			else if(story==2) {
				storyLabel.text = Localization.instance.Get("STORY_2");
			}
			else if(story==3) {
				string value =Localization.instance.Get("STORY_3");
				value = value.Replace("%%%PLAYERNAME%%%",PlayerName);
				storyLabel.text = value;
			}
			else if(story==4) {
				storyLabel.text = Localization.instance.Get("STORY_4");
			}
			else if(story==5) {
				storyLabel.text = Localization.instance.Get("STORY_5");
			}
			else if(story==6) {
				storyLabel.text = Localization.instance.Get("STORY_6");
			}
			else if(story==7) {
				storyLabel.text = Localization.instance.Get("STORY_7");
			}
			else if(story==8) {
				string value =Localization.instance.Get("STORY_8");
				value = value.Replace("%%%PLAYERNAME%%%",PlayerName);
				storyLabel.text = value;
			}
			else if(story==9) {
				storyLabel.text = Localization.instance.Get("STORY_9");
			}
			else if(story==10) {
				storyLabel.text = Localization.instance.Get("STORY_10");
			}
			else if(story==11) {
				storyLabel.text = Localization.instance.Get("STORY_11");
			}
			else if(story==12) {
				storyLabel.text = Localization.instance.Get("STORY_12");
			}
			else if(story==13) {
				string value =Localization.instance.Get("STORY_13");
				value = value.Replace("%%%PLAYERNAME%%%",PlayerName);
				storyLabel.text = value;
				// Story 13 switches from the main camera to "cameramonster" without a presence
				// check, so that object must exist. Stories 14 to 17 switch only if it is found.
				GameObject.Find("cameramonster").GetComponent<Camera>().enabled = true;
				GameObject.Find("CAMERA_MAIN").GetComponent<Camera>().enabled = false;
			}
			else if(story==14) {
				storyLabel.text = Localization.instance.Get("STORY_14");
				if(GameObject.Find("cameramonster")){
					GameObject.Find("cameramonster").GetComponent<Camera>().enabled = true;
					GameObject.Find("CAMERA_MAIN").GetComponent<Camera>().enabled = false;
				}
			}
			else if(story==15) {
				storyLabel.text = Localization.instance.Get("STORY_15");
				if(GameObject.Find("cameramonster")){
					GameObject.Find("cameramonster").GetComponent<Camera>().enabled = true;
					GameObject.Find("CAMERA_MAIN").GetComponent<Camera>().enabled = false;
				}
			}
			else if(story==16) {
				storyLabel.text = Localization.instance.Get("STORY_16");
				if(GameObject.Find("cameramonster")){
					GameObject.Find("cameramonster").GetComponent<Camera>().enabled = true;
					GameObject.Find("CAMERA_MAIN").GetComponent<Camera>().enabled = false;
				}
			}
			else if(story==17) {
				string dif;
				// PlayerMode 1 is shown as "Intermediate" and any other mode as "Hard". The word
				// replaces %%%NEWMODE%%% in the story text.
				if(PlayerMode==1){
					dif = "Intermediate";
				}
				else {
					dif = "Hard";
				}
				string value =Localization.instance.Get("STORY_17");
				value = value.Replace("%%%NEWMODE%%%",dif);
				storyLabel.text = value;
				if(GameObject.Find("cameramonster")){
					GameObject.Find("cameramonster").GetComponent<Camera>().enabled = true;
					GameObject.Find("CAMERA_MAIN").GetComponent<Camera>().enabled = false;
				}	
			}

			// For a story value outside 0 to 17 the label keeps its previous text, but the window
			// is still shown and the flag is still set.
			hideWindow("all");
			showWindow("story");
			// Setting timeScale to 0 stops scaled game time, so the game stays paused until
			// something else restores it.
			Time.timeScale = 0;
			// The flag is set to 1 and saved so the same story is not shown again for this
			// character.
			PlayerPrefs.SetInt("STORY"+PlayerPrefs.GetInt("LOADCHAR")+"_"+story,1);
			PlayerPrefs.Save();
			// After story 17, flags 0 to 20 for this character are cleared, including 17's own, so
			// the whole story sequence can play again.
			if(story==17){
				for(int i = 0;i<21;i++){
					PlayerPrefs.SetInt("STORY"+PlayerPrefs.GetInt("LOADCHAR")+"_"+i,0);
				}
			}
		}
	}
}
