/*
 * Destroys its object LifeTime seconds after waking, and plays BowInDoor once on the first frame
 * if it is set.
 */
using UnityEngine;

public class Destroy : MonoBehaviour {
	
	public float LifeTime;
	public AudioClip BowInDoor;

	private bool b_audio;

	void Awake () {
		Destroy(transform.gameObject,LifeTime);
		b_audio = true;
	}
	
	void Update () {
		if(b_audio && BowInDoor){
			audio.PlayOneShot(BowInDoor);
			b_audio = false;
		}
	}

}
