/*
 * Checks mouse clicks by casting a ray from the camera through the cursor, drawing that ray in the
 * Scene view and printing a message when something is hit.
 */
using UnityEngine;

public class RayCastHit : MonoBehaviour {

	void Update () {
        if (Input.GetMouseButtonDown(0))
        { 
            Ray r = Camera.main.ScreenPointToRay(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));

            // The yellow debug ray is only visible in the editor Scene view and lasts one frame.
            Debug.DrawRay(r.origin, r.direction * 10, Color.yellow);
            RaycastHit hitInfo;

            if (Physics.Raycast(r.origin, r.direction * 10, out hitInfo))
            {
                print("a");
            }
        }
	}
}
