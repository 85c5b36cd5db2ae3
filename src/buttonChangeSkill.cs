/*
 * Spends or refunds attribute points on each release. skill 1 to 4 picks STR, DEX, INT or VIT, and
 * sens is added to both the affected value and the total and taken from PlayerAvailablePoints. Any
 * other skill value changes only the points.
 */
using UnityEngine;
[AddComponentMenu("NGUI/Interaction/Button Activate")]
public class buttonChangeSkill: MonoBehaviour
{
	public int sens;
	public int skill;
	private calculatrice myCalc;
	private bool Pressed;
	
	void Start () {
		myCalc = GameObject.Find("Calculatrice").GetComponent<calculatrice>();
	}
	
	void OnPress(bool isDown)
	{
		if (isDown) {
			Pressed = true;
		}else{
			if (Pressed) {
				Pressed = false;
				if (skill == 1) {myCalc.PlayerAffectedSTR = myCalc.PlayerAffectedSTR+sens; myCalc.PlayerSTR = myCalc.PlayerSTR+sens;}
				if (skill == 2) {myCalc.PlayerAffectedDEX = myCalc.PlayerAffectedDEX+sens; myCalc.PlayerDEX = myCalc.PlayerDEX+sens;}
				if (skill == 3) {myCalc.PlayerAffectedINT = myCalc.PlayerAffectedINT+sens; myCalc.PlayerINT = myCalc.PlayerINT+sens;
					// MP moves by 3 in the direction of sens, and sens 0 counts as negative.
					// Example: sens +1 on skill 3 gives INT +1, MP +3 and points −1; VIT does the
					// same with HP.
					if (sens > 0) {myCalc.PlayerMP = myCalc.PlayerMP+3;} else {myCalc.PlayerMP = myCalc.PlayerMP-3;}}
				if (skill == 4) {myCalc.PlayerAffectedVIT = myCalc.PlayerAffectedVIT+sens; myCalc.PlayerVIT = myCalc.PlayerVIT+sens;
					if (sens > 0) {myCalc.PlayerHP = myCalc.PlayerHP+3;} else {myCalc.PlayerHP = myCalc.PlayerHP-3;}}
				myCalc.PlayerAvailablePoints = myCalc.PlayerAvailablePoints-sens;
				myCalc.refreshPanels();
			}
		}
	}
}
