using UnityEngine;

public class WindSound : MonoBehaviour {
	public AudioClip[] Wind;
	public float TimeToPlay;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(!GetHit.Dead && !GetHit.Pause){
			TimeToPlay = Random.Range(0,100);
			if(TimeToPlay >98){
			transform.audio.PlayOneShot(Wind[Random.Range(0,Wind.Length)]);
			}
		}
	}
}
