/*
 * Title-screen button that reports a named event on press down, then opens an external website.
 */
using UnityEngine;

/// <summary>
/// Custom button script.
/// </summary>

[AddComponentMenu("NGUI/Interaction/Button Activate")]
public class website_renroto_button : MonoBehaviour
{
	void OnPress (bool isDown)
	{
		if (isDown) {
			Apsalar.SendEvent("TITLE_ClickWebsite");
			Application.OpenURL("http://www.zaltano.com/");
		}
	}
}
