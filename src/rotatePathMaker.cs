/*
 * While activated, turns the object about its local Y axis by a random whole number of degrees,
 * every three seconds after a one-second delay. When not activated, it resets the local rotation
 * to zero.
 */
using UnityEngine;

public class rotatePathMaker : MonoBehaviour {
    private float Speed;
    private Transform myTransform;
    public bool activated = true;

    private void Start() {
        myTransform = transform;
        InvokeRepeating("rotate", 1f, 3f);
    }

    private void rotate() {
        if (activated) {
            // The int overload excludes 180, so each step is between 0 and 179 degrees.
            Speed = Random.Range(0, 180);
            myTransform.localEulerAngles = new Vector3(myTransform.localEulerAngles.x,
                                                        myTransform.localEulerAngles.y + Speed, myTransform.localEulerAngles.z);
        }

        else {
            // Changing activated takes effect only at the next scheduled call, up to three seconds
            // later.
            myTransform.localEulerAngles = new Vector3(0f, 0f, 0f);
        }
    }
}
