/*
 * Makes this sprite blink while the "Retribution" panel sits right of x -3000, and keeps it hidden
 * otherwise; the check runs each time the timer passes 1.
 */
using UnityEngine;

public class highlightrewards : IgnoreTimeScale {

	private UISprite selfSprite;
	private Transform PanelReward;
	public bool working;
	public float timer;
	public float why = -9.999999e+6f;
	
	// Use this for initialization
	void Start () {
		selfSprite = gameObject.GetComponent<UISprite>();
		PanelReward =  GameObject.Find("Retribution").transform;
	}
	
	// Update is called once per frame
	void Update () {
		// The timer uses a fixed step per frame rather than delta time, so a check happens about
		// every 51 frames (0.02 × 51 = 1.02).
		timer += 0.02f;
			if (timer > 1){
				timer = 0;							
						if (PanelReward.localPosition.x  >  -3000f ){
							why = PanelReward.localPosition.x;
							working = true;
							if (selfSprite.enabled ){
								selfSprite.enabled = false;							
							}else{
								selfSprite.enabled = true;
							}
						}else{
							why = PanelReward.localPosition.x;
							selfSprite.enabled = false;	
							working = false;
						}
			}
	
}
}
