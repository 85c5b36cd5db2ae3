/*
 * Once a second, after a one-second delay, this sprite moves onto BUTTON_CHARACTER and blinks
 * while calculatrice reports unspent player points, and it hides once none remain.
 */
using UnityEngine;

public class highlightskills : MonoBehaviour {
	
	private UISprite selfSprite;
	private calculatrice myCalc;
	// Use this for initialization
	void Start () {
		selfSprite = gameObject.GetComponent<UISprite>();
		myCalc = GameObject.Find("Calculatrice").GetComponent<calculatrice>();
		InvokeRepeating("checkHighlight", 1, 1);
	}
	
	private void checkHighlight(){
		if (myCalc.PlayerAvailablePoints > 0 ){
		transform.localPosition =  GameObject.Find("BUTTON_CHARACTER").transform.localPosition;
			if (selfSprite.enabled ){
				selfSprite.enabled = false;							
			}else{
				selfSprite.enabled = true;
			}
		}else{
			selfSprite.enabled = false;	
		}
	}
}
