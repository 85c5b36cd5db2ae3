/*
 * On a release that follows a press, resets the enchant panel: it hides the FALSE_UPGRADE sprite,
 * disables the enchant and both gem buttons, clears the result, shows the price as "--" and plays
 * a sound.
 */
using KGFUtils.Settings;
using UnityEngine;

public class cancelEnchant : MonoBehaviour
{
	private bool ispressed;
	private characterControl hero;
	
	void Start()
	{
		hero = GameObject.Find("Hero").GetComponent<characterControl>();
	}

	void OnPress(bool isDown)
	{
		if (isDown) {
			ispressed = true;
		} else {
			if (ispressed) {
				GameObject.Find ("FALSE_UPGRADE").GetComponent<UISprite>().enabled = false;
				GameObject.Find ("ButtonEnchant").GetComponent<UIButton>().isEnabled = false;
				GameObject.Find ("UPGRADE_RESULT").GetComponent<UILabel>().text = "";
				GameObject.Find ("GEM_PRICE").GetComponent<UILabel>().text = "--";
				GameObject.Find ("GEM_MINUS").GetComponent<UIButton>().isEnabled = false;
				GameObject.Find ("GEM_PLUS").GetComponent<UIButton>().isEnabled = false;
				hero.PlaySound(55);
			}
		}
	}
	
}
