// The hero (on "Hero"): the state, spells, debuffs and messages the other scripts use; movement, combat and AI are not part of this code.
using UnityEngine;

public class characterControl : MonoBehaviour {
	
	// -10 mort, -3 bloque (chargement, histoire), -1 menu, 0 libre
	public int currentState ;
	
	public int SPELL1 ;
	public int SPELL2 ;
	public int SPELL3 ;
	public int attackSpell ;
	public int attackMode ;
	public float LastAction ;
	
	public int CONFIG_CAMERA ;
	public int Joymode ;
	
	// temps de jeu depuis la derniere sauvegarde
	public float playTime ;
	
	public Animation toAnimate ;
	public NavMeshAgent navigationAgent ;
	
	// POISON, FEU, STUN
	public float DebufTimer_1 ;
	public float DebufTimer_2 ;
	public float DebufTimer_3 ;
	public UISprite DEBUF_1 ;
	public UISprite DEBUF_2 ;
	public UISprite DEBUF_3 ;
	public UISprite BOOST_35 ;
	
	public AudioClip[] sounds ;
	
	// texte flottant au dessus du heros (comme merchant_name)
	public GameObject HUDprefab ;
	HUDText mText ;
	
	AudioSource effects ;
	calculatrice myCalc ;
	
	void Awake () {
		if(!navigationAgent) navigationAgent = GetComponent<NavMeshAgent>() ;
		effects = GameObject.Find("AUDIO_EFFECTS").GetComponent<AudioSource>() ;
		myCalc = GameObject.Find("Calculatrice").GetComponent<calculatrice>() ;
	}
	
	void Start () {
		GameObject hud = NGUITools.AddChild(HUDRoot.go,HUDprefab) ;
		hud.GetComponent<UIFollowTarget>().target = transform ;
		hud.name = "HUD_HERO" ;
		mText = hud.GetComponentInChildren<HUDText>() ;
	}
	
	void Update () {
		playTime += Time.deltaTime ;
		
		if(DebufTimer_1 > 0) DebufTimer_1 -= Time.deltaTime ;
		if(DebufTimer_2 > 0) DebufTimer_2 -= Time.deltaTime ;
		if(DebufTimer_3 > 0) DebufTimer_3 -= Time.deltaTime ;
	}
	
	public void PlaySound (int n) {
		effects.PlayOneShot(sounds[n]) ;
	}
	
	/// <summary>
	/// The mana shield takes its share of the hit (manaShieldAmount %) on MP; what MP cannot cover
	/// comes off HP. HP at 0 is death (state -10).
	/// </summary>
	public void takeDamages (int amount, GameObject source) {
		if(myCalc.BoostManashield){
			int absorbed = amount * myCalc.manaShieldAmount / 100 ;
			if(absorbed > myCalc.CurrentPlayerMP) absorbed = myCalc.CurrentPlayerMP ;
			myCalc.CurrentPlayerMP -= absorbed ;
			amount -= absorbed ;
		}
		
		myCalc.CurrentPlayerHP -= amount ;
		
		if(myCalc.CurrentPlayerHP <= 0){
			myCalc.CurrentPlayerHP = 0 ;
			currentState = -10 ;
		}
	}
	
	public void spawn (Transform anchor) {
		transform.position = anchor.position ;
		navigationAgent.enabled = true ;
		currentState = 0 ;
	}
	
	public void showLoot (string text) {
		mText.Add(text,Color.white,1f) ;
	}
	
	public void gainGold (int amount) {
		mText.Add("+" + amount + " " + Localization.instance.Get("GAME_GOLD"),Color.yellow,1f) ;
	}
	
	public void gainGem () {
		mText.Add("+1 " + Localization.instance.Get("GAME_GEM"),Color.yellow,1f) ;
	}
	
	public void tooManyPotions () {
		mText.Add("[FF0000]" + Localization.instance.Get("GAME_TOOMANYPOTIONS"),Color.white,1f) ;
	}
	
	public void InventoryFull () {
		mText.Add("[FF0000]" + Localization.instance.Get("GAME_INVENTORYFULL"),Color.white,1f) ;
	}
}
