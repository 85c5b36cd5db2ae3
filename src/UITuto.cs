/*
 * Drives a paged picture tutorial. One instance with action 0 holds the image list and the current
 * page. Button instances for next, previous, close and open copy that list at Start and update the
 * shared picture and the master's page. Opening pauses time and the hero, and closing restores
 * both.
 */
using UnityEngine;


public class UITuto : MonoBehaviour {

	//For all
	public int action=0;//0=etat Tuto, 1=next, 2=previous, 3=close, 4=tutobutton
	//For action 0
	public Texture[] images;
	private calculatrice myCalc;
	//for 1-2-3 action
	public int actual;
	public UITuto master;
	public UIButton PreviousButton;
	public UIButton NextButton;
	
	
	public void Start() {
		myCalc=GameObject.Find("Calculatrice").GetComponent<calculatrice>();
		// Open buttons take their images from the object named Tutoriel, while every other
		// non-zero action needs a parent that carries a UITuto.
		if (action==4) images=GameObject.Find("Tutoriel").GetComponent<UITuto>().images;
		else if (action!=0) { images=transform.parent.gameObject.GetComponent<UITuto>().images;}
	}
	
	public void activate () {
		myCalc.hideWindow("all");
		myCalc.showWindow("tutoriel");
		GameObject.Find("Hero").GetComponent<characterControl>().currentState=-1;
		actual=0;
		// images must hold at least one texture, or this index fails.
		GameObject.Find("TutorielPic").renderer.material.mainTexture=images[actual];
		PreviousButton.isEnabled=false;
		// With a single image, both arrows stay disabled.
		NextButton.isEnabled=(images.Length>1);
		Time.timeScale=0;
		
	}
	
	void OnPress (bool isDown)
	{
		if (isDown) {
			if (action==1) {
				// The page index lives on master, so next and previous share it. For example, with
				// 3 images, pressing next on page 1 reaches page 2 and disables next.
				master.actual++;
				GameObject.Find("TutorielPic").renderer.material.mainTexture=images[master.actual];
				PreviousButton.isEnabled=true;
				if (master.actual==(images.Length-1)) NextButton.isEnabled=false;
			} else if (action==2) {
				master.actual--;
				NextButton.isEnabled=true;
				GameObject.Find("TutorielPic").renderer.material.mainTexture=images[master.actual];
				if (master.actual==0) PreviousButton.isEnabled=false;			
			} else if (action==3) {
				myCalc.staticPanel(false);
				GameObject.Find ("Hero").GetComponent<characterControl>().currentState=0;
				Time.timeScale=1;
				myCalc.hideWindow("all");
				myCalc.showWindow("main");
			} else if (action==4) {
				GameObject.Find("Tutoriel").GetComponent<UITuto>().activate();
			}
			
		}
	}
	
	
}
