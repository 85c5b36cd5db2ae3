/*
 * On release after a press, calls checkRetour with value on the components of target through
 * SendMessage.
 */
using UnityEngine;
[AddComponentMenu("NGUI/Interaction/Button Activate")]
public class buttonConfirm: MonoBehaviour
{
	private bool Pressed;
	public GameObject target;
	public int value;
	private GameObject confirmWindows;
	
	void OnPress(bool isDown)
	{
		if (isDown) {
			Pressed = true;
		}else{
			if (Pressed) {
				target.SendMessage("checkRetour",value);
				Pressed = false;
			}
		}
	}
}
