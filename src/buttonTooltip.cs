/*
 * On release after a press, toggles a shared tooltip above the HP bar (value 1) or the MP bar (any
 * other value) and fills it with a regeneration rate derived from VIT or INT.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Interaction/Button Activate")]
public class buttonTooltip : MonoBehaviour
{
	private calculatrice myCalc;
	private bool Pressed;
	public int value;
	private GameObject confirmWindows;
	
	// Use this for initialization
	void Start()
	{
		myCalc = GameObject.Find("Calculatrice").GetComponent<calculatrice>();
	}
	
	void OnPress(bool isDown)
	{
		if (isDown) {
			Pressed = true;
		} else {
			if (Pressed) {
				if (value == 1) {
					Transform barTransform = GameObject.Find ("1_HP_BACKGROUND").transform;
					// If the tooltip has the bar's x, it is showing there, so this press hides it
					// at x -3000; otherwise it moves to 57 units above the bar.
					if (GameObject.Find ("Infobulle").transform.localPosition.x == barTransform.localPosition.x) {
						GameObject.Find ("Infobulle").transform.localPosition = new Vector3(-3000f,0f,0);
					} else {
						GameObject.Find ("Infobulle").transform.localPosition = new Vector3(barTransform.localPosition.x,barTransform.localPosition.y+57f,0);
					}
					// Shown with a floor of 0.5. VIT / 30 is whole-number (int) division, so VIT 10
					// gives 0 and it displays 0.5/sec.
					float regenValue = myCalc.PlayerVIT / 30;
					if (regenValue < 0.5f) { regenValue = 0.5f; }
					GameObject.Find ("infobulle_label").GetComponent<UILabel>().text = "Regen HP : " + regenValue + "/sec.";
				} else {
					Transform barTransform = GameObject.Find ("2_MP_BACKGROUND").transform;
					if (GameObject.Find ("Infobulle").transform.localPosition.x == barTransform.localPosition.x) {
						GameObject.Find ("Infobulle").transform.localPosition = new Vector3(-3000f,0f,0);
					} else {
						GameObject.Find ("Infobulle").transform.localPosition = new Vector3(barTransform.localPosition.x,barTransform.localPosition.y+57f,0);
					}
					// Same whole-number division and 0.5 floor as for HP, using INT instead.
					// Example: INT 65 gives 2.
					float regenValue = myCalc.PlayerINT / 30;
					if (regenValue < 0.5f) { regenValue = 0.5f; }
					GameObject.Find ("infobulle_label").GetComponent<UILabel>().text = "Regen MP : " + regenValue + "/sec.";
				}
			}
		}
	}
	
}
