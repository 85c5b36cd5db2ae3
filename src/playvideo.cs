using UnityEngine;


/// <summary>
/// Target of the playmyvideo calls made by the intro sequence in video.cs.
/// </summary>
public class  playvideo : MonoBehaviour {


	// Use this for initialization
	void Start () {
	
	}
	

	public void playmyvideo () {
		((MovieTexture)renderer.material.mainTexture).Play();
	}
}
