/*
 * Forces the object's world rotation back to zero every frame, cancelling rotation inherited from
 * parents.
 */
using UnityEngine;

public class RotationControl : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
        transform.eulerAngles = Vector3.zero;
	}
}
