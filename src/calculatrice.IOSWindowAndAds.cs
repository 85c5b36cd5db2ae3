/*
 * Shows UI panels by moving their transforms to on-screen local positions, and shows or hides ads
 * through an adsControl component. Several window cases also call showWindow("inventory") or
 * hideWindow("all"), so opening them brings the inventory up beside them. The confirm box cases
 * choose which buttons are on screen by moving the unused ones out to x = -1000.
 */
using UnityEngine;
public partial class calculatrice : MonoBehaviour {

	/// <summary>
	/// Unknown window names reach the default case and change nothing.
	/// </summary>
	private void showIOSWindow(string myWindow){
		switch (myWindow){
		case "main":
			UIMainPanel.transform.localPosition = new Vector3(0,0,0);
			break;
		case "inventory":
			UIInventory.transform.localPosition = new Vector3(470,6.3f,0);
			ActiveUIDrags(UIInventory);
			break;
		case "merchant":
			UIMerchant.transform.localPosition = new Vector3(-145,6.3f,0);
			showWindow("inventory");
			break;
		// Hides every window first, then places the stats panel and reopens the inventory.
		case "statistics":
			hideWindow("all");
			UIStats.transform.localPosition = new Vector3(-60,6.3f,0);
			showWindow("inventory");
			break;
		case "stash":
			UIStash.transform.localPosition = new Vector3(-55,6.3f,0);
			ActiveUIDrags(UIStash);
			showWindow("inventory");
			break;
		case "upgrade":
			UIUpgrade.transform.localPosition = new Vector3(-268,6.3f,0);
			showWindow("inventory");
			break;
		case "quest":
			UIQuests.transform.localPosition = new Vector3(750,6.3f,0);
			break;
		case "options":
			UIOptions.transform.localPosition = new Vector3(0,0,0);
			break;
		case "skills":
			UISkills.transform.localPosition = new Vector3(600,6.3f,0);
			// Shifts the main panel down 160 units while the skills panel is shown.
			UIMainPanel.transform.localPosition = new Vector3(0,-160,0);
			break;
		case "loader":
			Loader.transform.localPosition = new Vector3(0,0,0);
			break;
		case "confirmbox":
			UIConfirmBox.transform.localPosition = new Vector3(-3000,0,0);
			break;
		// Yes and No sit at x = -155 and x = 155 and Close goes off screen. "confirmboxClose" does
		// the reverse. GameObject.Find returns only active objects, so these buttons must be
		// active.
		case "confirmboxChoice":
			GameObject.Find("ConfirmButtonNo").transform.localPosition = new Vector3(-155,-80,0);
			GameObject.Find("ConfirmButtonYes").transform.localPosition = new Vector3(155,-80,0);
			GameObject.Find("ConfirmButtonClose").transform.localPosition = new Vector3(-1000,-80,0);
			UIConfirmBox.transform.localPosition = new Vector3(0,0,0);
			break;
		case "confirmboxClose":
			GameObject.Find("ConfirmButtonClose").transform.localPosition = new Vector3(0,-80,0);
			GameObject.Find("ConfirmButtonNo").transform.localPosition = new Vector3(-1000,-80,0);
			GameObject.Find("ConfirmButtonYes").transform.localPosition = new Vector3(-1000,-80,0);
			UIConfirmBox.transform.localPosition = new Vector3(0,0,0);
			break;
		case "story":
			UIStory.transform.localPosition = new Vector3(0,0,0);
			break;
		case "tutoriel":
			Tutoriel.transform.localPosition = new Vector3(0,0,0);
			break;
		default:
			break;
		}
	}

	public void showPub(){
		// A missing SOUNDMODE key reads as 0, so ads are shown in that case too.
		if(PlayerPrefs.GetInt("SOUNDMODE")==0){
			GameObject.Find("Calculatrice").GetComponent<adsControl>().ShowAds();
		}
	}

	public void hidePub(){
		// Gets adsControl from this object, whereas showPub finds the object named "Calculatrice".
		this.gameObject.GetComponent<adsControl>().HideAds();
	}
}
