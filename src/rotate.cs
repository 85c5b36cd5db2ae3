/*
 * Turns the object about its local Y axis by Speed degrees each frame, so the turn rate depends on
 * the frame rate.
 */
using UnityEngine;

public class rotate : MonoBehaviour {
    private Transform myTransform;
    public float Speed = 0.4f;

    private void Start() {
        myTransform = transform;
    }

    private void Update()
    { myTransform.localEulerAngles = new Vector3(myTransform.localEulerAngles.x,
                                                    myTransform.localEulerAngles.y + Speed, myTransform.localEulerAngles.z);
    }
}
