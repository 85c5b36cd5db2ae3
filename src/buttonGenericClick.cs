/*
 * On release, sends the method named by function to target's components with a null argument.
 */
using UnityEngine;

public class buttonGenericClick : MonoBehaviour {
	public GameObject target;
	public string function;
	private bool Pressed;
		void OnPress(bool isDown)
	{
		if (isDown) {
			Pressed = true;
		}else{
			if (Pressed) {
				target.SendMessage(function,null);
				Pressed = false;
				
			}
		}
	}
}
