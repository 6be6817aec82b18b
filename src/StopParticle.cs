using UnityEngine;

public class StopParticle : MonoBehaviour {
	public float TimeToStop;
	private float TimeStop;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		TimeStop += Time.deltaTime;
		if(TimeStop>TimeToStop){
			transform.particleEmitter.emit = false;
		}
	}
}
