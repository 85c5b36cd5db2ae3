/*
 * Keeps its object only if the stored support setting equals supportToStay.
 */
using UnityEngine;

public class checkSupport : MonoBehaviour {

	public int supportToStay;

	private void Awake(){
		if(PlayerPrefs.GetInt("support") !=  supportToStay){
			Destroy(this.gameObject);
		}
	}
}
