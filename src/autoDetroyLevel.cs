/*
 * Starts the map hidden at y -10, then after 3 seconds destroys it if PlayerMaxLevelExplored is
 * below levelToDestroy, otherwise raises it to y -1.11.
 */
using UnityEngine;

public class autoDetroyLevel : MonoBehaviour {

	public int levelToDestroy;
	
	// Use this for initialization
	void Start () {
		
		// initialement on met la map en sous-sol (-10)
		transform.localPosition = new Vector3(transform.localPosition.x, -10, transform.localPosition.z);
		Invoke("autoDestroy", 3f);
		
	}
	
	void autoDestroy () {
		if (GameObject.Find("Calculatrice").GetComponent<calculatrice>().PlayerMaxLevelExplored < levelToDestroy) {
			Destroy(gameObject);
		} else {
			transform.localPosition = new Vector3(transform.localPosition.x, -1.11f, transform.localPosition.z);
		}
	}
}
