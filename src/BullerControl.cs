/*
 * Moves this object forward each frame and destroys it when lifeTime seconds pass or its remaining
 * distance budget drops below zero.
 */
using UnityEngine;

public class BullerControl : MonoBehaviour {
	private float spawnTime;
	public float speed = 10f;
	public float lifeTime = 0.5f;
	private Transform tr;
	public float dist=10000;

	void OnEnable(){
		tr = transform;
		spawnTime = Time.time;
	}
	
	void Update(){
		tr.position += tr.forward * speed * Time.deltaTime;
		dist -= speed * Time.deltaTime;
		// With the defaults (speed 10, dist 10000), the distance runs out after 1000 seconds, so
		// the 0.5-second lifeTime ends it first.
		if(Time.time > spawnTime + lifeTime ||dist < 0){
			Destroy(gameObject);
			Resources.UnloadUnusedAssets ();
		}
	}
}
