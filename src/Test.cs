/*
 * Debug helper that, when a target is set, can face it, orbit it about the world up axis at Speed
 * × 10 degrees per second, and print the name of whatever it collides with.
 */
using UnityEngine;

public class Test : MonoBehaviour {
        
	public Transform Target;
	public bool Lookat;
	public bool RotateAround;
	public bool ColliderHit;
	public float Speed;
    // Use this for initialization
    void Start () {
	
	}
	// Update is called once per frame
	void Update () {
	    if (Target != null) {
			if (Lookat) {
				transform.LookAt (Target);
			}
			if (RotateAround) {
				transform.RotateAround (Target.position, Vector3.up, Speed * Time.deltaTime * 10);	
			}
		}
	}
	void OnCollisionEnter (Collision collision)
	{
		print (collision.transform.name);
	}
}
