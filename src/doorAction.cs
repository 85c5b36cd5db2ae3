/*
 * Opens a door once when the Hero or a monster enters its trigger. Type 0 plays Open and type 1
 * plays burst_open, and only the Hero triggers a sound.
 */
using UnityEngine;

public class doorAction : MonoBehaviour {

	public int doorType;
	public bool opened;

	private characterControl Hero;
	
	private void Start(){
		Hero = GameObject.Find("Hero").GetComponent<characterControl>();
		if(doorType == 0){
			animation["Open"].layer = 0;
			animation["Open"].wrapMode = WrapMode.Once;
		}else if(doorType == 1){
			animation["burst_open"].layer = 1;
			animation["burst_open"].wrapMode = WrapMode.Once;
		}
	}

	private void OnTriggerEnter(Collider col){
		// Once set, opened stops later entries from replaying the animation or the sound.
		if(opened){
			return;
		}
		if(col.gameObject.name == "Hero" || col.gameObject.name == "monster"){
			if(doorType==0){
				animation.Play("Open");
			}else if(doorType == 1){
				animation.Play("burst_open");
			}
			opened = true;
			if(col.gameObject.name == "Hero"){
				Hero.PlaySound(72);
			}
		}
	}
}
