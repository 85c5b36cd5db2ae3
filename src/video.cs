/*
 * Plays a timed intro sequence. Start launches one coroutine that steps through scene objects
 * found by name: each step moves an object to a local position, enables its TweenAlpha,
 * TweenPosition or Light, waits, and then parks it at x -10000 while the next object is shown.
 * Every object is looked up again with GameObject.Find at each step, so each must exist and be
 * active when its step runs, or the access throws. Two steps start movie textures through
 * playvideo.playmyvideo. The waits add up to about 89.8 seconds before PlayStore is placed and the
 * sequence ends.
 */
using UnityEngine;
using System.Collections;

public class video  : MonoBehaviour  {
	// Use this for initialization
	void Start (){
		// Runs the steps as a coroutine so that each wait suspends across frames instead of
		// blocking. It stops if this component's GameObject is deactivated or destroyed.
		StartCoroutine (videoRun ());

	}
	
	/// <summary>
	/// WaitForSeconds counts scaled time, so a Time.timeScale of 0 holds the sequence at its
	/// current step. For example, the first two waits of 2 seconds each place Theclea 4 scaled
	/// seconds after Start.
	/// </summary>
	IEnumerator  videoRun () {

		yield return new WaitForSeconds(2);
		GameObject.Find("Renroto").transform.localPosition= new Vector3 (0,0,0);
		// Enabling the TweenAlpha component starts its alpha animation on an object that has just
		// been placed at the origin.
		GameObject.Find("Renroto").GetComponent<TweenAlpha> ().enabled= true;
		yield return new WaitForSeconds(2);

		GameObject.Find("Theclea").transform.localPosition= new Vector3 (0,0,0);
		// Renroto is found by name again here. Find returns only active objects, so Renroto must
		// still be active at this point.
		GameObject.Find("Renroto").transform.localPosition= new Vector3 (-10000,0,0);
		GameObject.Find("Theclea").GetComponent<TweenAlpha> ().enabled= true;
		yield return new WaitForSeconds(1.2f);

		GameObject.Find("Theclea").transform.localPosition= new Vector3 (-10000,0,0);
		GameObject.Find("Message01").transform.localPosition= new Vector3 (0,0,0);
		GameObject.Find("Message01").GetComponent<TweenAlpha> ().enabled= true;
		yield return new WaitForSeconds(3.5f);

		GameObject.Find("Message01").transform.localPosition= new Vector3 (-10000,0,0);
		GameObject.Find("Message01a").transform.localPosition= new Vector3 (0,0,0);
		GameObject.Find("Message01a").GetComponent<TweenAlpha> ().enabled= true;
		yield return new WaitForSeconds(1.2f);

		GameObject.Find("Message01a").transform.localPosition= new Vector3 (-10000,0,0);
		GameObject.Find("Boss1").transform.localPosition= new Vector3 (0,0,0);
		// Boss1 gets no tween of its own. Its light is switched on, and the light's TweenPosition
		// is what animates in this step.
		GameObject.Find("Boss1Light").GetComponent<Light> ().enabled= true;
		GameObject.Find("Boss1Light").GetComponent<TweenPosition> ().enabled= true;
		yield return new WaitForSeconds(3.5f);

		
		GameObject.Find("Boss1").transform.localPosition= new Vector3 (-10000,0,0);
		GameObject.Find("Message02").transform.localPosition= new Vector3 (0,0,0);
		GameObject.Find("Message02").GetComponent<TweenAlpha> ().enabled= true;
		yield return new WaitForSeconds(4);

		GameObject.Find("Message02").transform.localPosition= new Vector3 (-10000,0,0);
		GameObject.Find("Message02a").transform.localPosition= new Vector3 (0,0,0);
		GameObject.Find("Message02a").GetComponent<TweenAlpha> ().enabled= true;
		yield return new WaitForSeconds(1.2f);
		
		GameObject.Find("Message02a").transform.localPosition= new Vector3 (-10000,0,0);
		// Map is placed at (0, -1.3, -2) instead of the origin. Its light stays on for only 2
		// seconds and is switched off in the next step.
		GameObject.Find("Map").transform.localPosition= new Vector3 (0f,-1.3f,-2);
		GameObject.Find("MapLight").GetComponent<Light> ().enabled= true;
		                                                        
		yield return new WaitForSeconds(2);

		GameObject.Find("MapLight").GetComponent<Light> ().enabled= false;
		GameObject.Find("Map").transform.localPosition= new Vector3 (-10000,0,-0);
		GameObject.Find("Message03").transform.localPosition= new Vector3 (0,0,0);
		GameObject.Find("Message03").GetComponent<TweenAlpha> ().enabled= true;
		yield return new WaitForSeconds(3);
		
		GameObject.Find("Message03").transform.localPosition= new Vector3 (-10000,0,0);
		GameObject.Find("Message03a").transform.localPosition= new Vector3 (0,0,0);
		GameObject.Find("Message03a").GetComponent<TweenAlpha> ().enabled= true;
		yield return new WaitForSeconds(1.2f);
		
		GameObject.Find("Message03a").transform.localPosition= new Vector3 (-10000,0,0);
		GameObject.Find("Characters").transform.localPosition= new Vector3 (0f,0,0);
		// ruins is never moved in this sequence; only its TweenPosition is enabled, so its
		// starting place comes from the scene.
		GameObject.Find("ruins").GetComponent<TweenPosition> ().enabled= true;
		GameObject.Find("CharactersLight").GetComponent<Light> ().enabled= true;
		yield return new WaitForSeconds(2);

		GameObject.Find("CharactersLight").GetComponent<Light> ().enabled= false;
		GameObject.Find("Characters").transform.localPosition= new Vector3 (-10000,0,-0);
		GameObject.Find("Message04").transform.localPosition= new Vector3 (0,0,0);
		GameObject.Find("Message04").GetComponent<TweenAlpha> ().enabled= true;
		yield return new WaitForSeconds(3f);
		
		GameObject.Find("Message04").transform.localPosition= new Vector3 (-10000,0,0);
		GameObject.Find("Message04a").transform.localPosition= new Vector3 (0,0,0);
		GameObject.Find("Message04a").GetComponent<TweenAlpha> ().enabled= true;
		yield return new WaitForSeconds(2);

		GameObject.Find("Message04a").transform.localPosition= new Vector3 (-10000,0,0);
		// Enchant goes to y -42 and stays there through both video steps until the Title step
		// moves it away.
		GameObject.Find("Enchant").transform.localPosition= new Vector3 (0,-42,0);
		// playmyvideo casts the renderer's main texture to MovieTexture. videoEnchant must
		// therefore have a movie as its material's main texture, or the cast throws.
		GameObject.Find("videoEnchant").GetComponent<playvideo>().playmyvideo(); 
		yield return new WaitForSeconds(2);


		// From here on, messages are placed at y 350 instead of the origin while the videos play.
		GameObject.Find("Message06").transform.localPosition= new Vector3 (0,350,0);
		GameObject.Find("Message06").GetComponent<TweenAlpha> ().enabled= true;
		yield return new WaitForSeconds(9);
		
		GameObject.Find("Message06").transform.localPosition= new Vector3 (-10000,0,0);
		GameObject.Find("Message06a").transform.localPosition= new Vector3 (0,350,0);
		GameObject.Find("Message06a").GetComponent<TweenAlpha> ().enabled= true;
		yield return new WaitForSeconds(2);
		// videoEnchant is moved aside only after Message06a is shown, in the same frame in which
		// videoEnchant2 starts.
		GameObject.Find("videoEnchant").transform.localPosition= new Vector3 (-10000,0,0);

		GameObject.Find("videoEnchant2").GetComponent<playvideo>().playmyvideo(); 
		
		yield return new WaitForSeconds(2);

		GameObject.Find("Message07").transform.localPosition= new Vector3 (0,350,0);
		GameObject.Find("Message07").GetComponent<TweenAlpha> ().enabled= true;
		yield return new WaitForSeconds(10);
		
		GameObject.Find("Message07").transform.localPosition= new Vector3 (-10000,0,0);
		GameObject.Find("Message07a").transform.localPosition= new Vector3 (0,350,0);
		GameObject.Find("Message07a").GetComponent<TweenAlpha> ().enabled= true;
		yield return new WaitForSeconds(2);
		
		// Message08 and Message09 use z -20. Their placement, their hiding and the placement of
		// their "a" messages all keep that z.
		GameObject.Find("Message08").transform.localPosition= new Vector3 (0,350,-20);
		GameObject.Find("Message08").GetComponent<TweenAlpha> ().enabled= true;
		yield return new WaitForSeconds(10);
		
		// All of these calls run in one frame, so placing Message08a before moving Message08 away
		// does not change what is drawn.
		GameObject.Find("Message08a").transform.localPosition= new Vector3 (0,350,-20);
		GameObject.Find("Message08").transform.localPosition= new Vector3 (-10000,0,-20);
		GameObject.Find("Message08a").GetComponent<TweenAlpha> ().enabled= true;
		yield return new WaitForSeconds(2);
		
		GameObject.Find("Message09").transform.localPosition= new Vector3 (0,350,-20);
		GameObject.Find("Message09").GetComponent<TweenAlpha> ().enabled= true;
		yield return new WaitForSeconds(10);
		
		GameObject.Find("Message09a").transform.localPosition= new Vector3 (0,350,-20);
		GameObject.Find("Message09").transform.localPosition= new Vector3 (-10000,0,-20);
		GameObject.Find("Message09a").GetComponent<TweenAlpha> ().enabled= true;
		// This wait is 5 seconds instead of the usual 2 before the Title step.
		yield return new WaitForSeconds(5);

		GameObject.Find("Enchant").transform.localPosition= new Vector3 (-10000,0,0);
		// Title is placed at x 140, while Skeletton in the same step goes to the origin.
		GameObject.Find("Title").transform.localPosition= new Vector3 (140,0,0);
		GameObject.Find("Title").GetComponent<TweenAlpha> ().enabled= true;
		GameObject.Find("Skeletton").transform.localPosition= new Vector3 (0,0,0);
		GameObject.Find("SkelettonLight").GetComponent<Light> ().enabled= true;
		yield return new WaitForSeconds(4);

		// PlayStore is placed last, with no tween and nothing after it, so it stays in place once
		// the coroutine ends.
		GameObject.Find("PlayStore").transform.localPosition= new Vector3 (0,0,0);
	
		
	}
}
