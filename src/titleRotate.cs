using UnityEngine;

[AddComponentMenu("NGUI/Interaction/Button Activate")]
public class titleRotate : MonoBehaviour
{    
	float rotation=0;
	
	// Update is called once per frame
	void Update () {
		// One degree per frame, so the spin speed depends on the frame rate.
		rotation++;
		// Wrapping keeps the angle between 1 and 360 so the float never grows without bound.
		if (rotation>360) {
			rotation-=360;
		}
		transform.localEulerAngles=new Vector3(rotation,0,90);
	}
}
