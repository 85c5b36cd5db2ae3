/*
 * Destroys its object at start when the loaded save's _34 value is 1.
 */
using UnityEngine;

public class checkBlackMarket : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if(PlayerPrefs.GetInt("SAVE"+PlayerPrefs.GetInt("LOADCHAR")+"_34") == 1){
			Destroy(this.gameObject);
		}
	}
}
