/*
 * Hides walls, arches, corners and ceilings that enter its trigger by disabling all their child
 * renderers. Ceilings reappear on trigger exit. Each other piece is polled every half second by
 * checkDistance until it is far enough away to show again.
 */
using UnityEngine;
using System.Collections;

public class eraser : MonoBehaviour {
	
	private Transform thisTransform;

	// Use this for initialization
	private void Start () {
		thisTransform = transform;
	}

	private void OnTriggerEnter(Collider col){
		if(col.gameObject.name == "wall" || col.gameObject.name == "arch" || col.gameObject.name == "corner" || col.gameObject.name == "ceil"){
			Renderer[] allChildren = col.gameObject.GetComponentsInChildren<Renderer>();
			foreach(Renderer rend in allChildren){
				rend.enabled = false;
			}
			if(col.gameObject.name != "ceil"){
				StartCoroutine(checkDistance(col.gameObject.transform));
			}
		}
	}

	private IEnumerator checkDistance(Transform target){
		yield return new WaitForSeconds(.5f);
		// Squared distance, so 6.5 is about 2.55 units. Each close result starts a fresh coroutine
		// instead of looping.
		float distance = (thisTransform.position - target.position).sqrMagnitude;
		if(distance < 6.5f){
			StartCoroutine(checkDistance(target));
		}else{
			Renderer[] allChildren = target.gameObject.GetComponentsInChildren<Renderer>();
			foreach(Renderer rend in allChildren){
				rend.enabled = true;
			}
		}
	}

	private void OnTriggerExit(Collider col){
		if(col.gameObject.name == "ceil"){
			Renderer[] allChildren = col.gameObject.GetComponentsInChildren<Renderer>();
			foreach(Renderer rend in allChildren){
				rend.enabled = true;
			}
		}
	}
}
