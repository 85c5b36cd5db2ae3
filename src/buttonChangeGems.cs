/*
 * Plus or minus button that changes the enchant gem count by one and reprices it through
 * acceptEnchant.tryToEnchant; sens -1 lowers the count, and any other value raises it up to
 * PlayerGems.
 */
using UnityEngine;

public class buttonChangeGems : MonoBehaviour {
	public int sens;
	private calculatrice myCalc;
	private acceptEnchant buttonEnchant;
	private bool pressed;
	
	void Start () {
		buttonEnchant = GameObject.Find("ButtonEnchant").GetComponent<acceptEnchant>();
		myCalc = GameObject.Find("Calculatrice").GetComponent<calculatrice>();
		// Starts disabled; tryToEnchant turns it on when a step is allowed.
		gameObject.GetComponent<UIButton>().isEnabled = false;
	}
	
	void OnPress(bool isDown)
	{
		if (isDown) {
			pressed = true;
		}else{
			if (pressed) {
				if (sens == -1) {
					if (buttonEnchant.nombreEnchant > 1) {
						buttonEnchant.tryToEnchant(buttonEnchant.itemToEnchant, buttonEnchant.nombreEnchant-1);
					}
				}else{
					if (buttonEnchant.nombreEnchant < myCalc.PlayerGems)
					buttonEnchant.tryToEnchant(buttonEnchant.itemToEnchant, buttonEnchant.nombreEnchant+1);
				}
			}
		}
	}
}
