/*
 * Closes the story on release after a press: only the main window is shown, the time scale is set
 * back to 1, and the hero leaves state -3.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Interaction/Button Activate")]
public class closeStory : MonoBehaviour
{
	private bool ispressed;
	private calculatrice myCalc;
	
	// Use this for initialization
	void Start()
	{
		myCalc = GameObject.Find("Calculatrice").GetComponent<calculatrice>();
	}
	
	void OnPress(bool isDown)
	{
		if (isDown) {
			ispressed = true;
		} else {
			if (ispressed) {
				ispressed = false;
				myCalc.hideWindow("all");
				myCalc.showWindow("main");
				// Restores normal game speed.
				Time.timeScale = 1;
				
				// Only state -3 is reset to 0; any other state is left as it is.
				if (GameObject.Find ("Hero").GetComponent<characterControl>().currentState == -3) {
					GameObject.Find ("Hero").GetComponent<characterControl>().currentState = 0;
				}
				
				// When CurrentLevel is above 0, the monster camera, if one exists, is turned off
				// and CAMERA_MAIN takes over.
				if (myCalc.CurrentLevel > 0) {
					if (GameObject.Find ("cameramonster")) {
						GameObject.Find("cameramonster").GetComponent<Camera>().enabled = false;
					}
					GameObject.Find ("CAMERA_MAIN").GetComponent<Camera>().enabled = true;
				}
			}
		}
	}
	
}
