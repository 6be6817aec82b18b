/*
 * Does the same shake as Shocking: after SetStart, Update turns the object SpeedShock degrees
 * about its right axis around centerRotate, reversing each frame, and stops once TimeShock seconds
 * have elapsed. Here bRandom defaults to false.
 */
using UnityEngine;

public class Shocking2 : MonoBehaviour {
	
	public bool bStart = false;
	
	public bool up = true;
	
	public Transform centerRotate;
	
	public float TimeShock = 0.02f;
	public float deltaTimeShock = 0.0f;
	
	private Vector3[] arrVecter = null;
	public Vector3 vSelect;
	public bool bRandom = false;
	
	public float SpeedShock = 0.01f;

	// Use this for initialization
	void Start () {
		arrVecter = new Vector3[15];
		arrVecter[0] = new Vector3(0, 0, 0);
		arrVecter[1] = new Vector3(0, 0, 1);
		arrVecter[2] = new Vector3(0, 1, 0);
		arrVecter[3] = new Vector3(0, 1, 1);
		arrVecter[4] = new Vector3(1, 0, 0);
		arrVecter[5] = new Vector3(1, 0, 1);
		arrVecter[6] = new Vector3(1, 1, 0);
		arrVecter[7] = new Vector3(1, 1, 1);
		arrVecter[8] = new Vector3(0, 0, -1);
		arrVecter[9] = new Vector3(0, -1, 0);
		arrVecter[10] = new Vector3(0, -1, -1);
		arrVecter[11] = new Vector3(-1, 0, 0);
		arrVecter[12] = new Vector3(-1, 0, -1);
		arrVecter[13] = new Vector3(-1, -1, 0);
		arrVecter[14] = new Vector3(-1, -1, -1);
	}
	
	// Update is called once per frame
	void Update () {
		
		if(bStart){
			
			deltaTimeShock += Time.deltaTime;
			
			if(up){
				
				if(bRandom)
					vSelect = arrVecter[Random.Range(1, 15)];
				
				transform.RotateAround(centerRotate.position, transform.right, SpeedShock);
				
				up = false;
			}
			else{
				
				transform.RotateAround(centerRotate.position, transform.right, -SpeedShock);
				
				up = true;
			}
			
			// !up after the flip means the last step was positive, so the shake ends only on such
			// a frame.
			if(deltaTimeShock >= TimeShock && !up){
				
					bStart = false;
					
					deltaTimeShock = 0f;
			}
		}
	}
	
	public void	SetStart(){
		// Stopping leaves up false, so a restart opens with the negative step.
		bStart = true;
		deltaTimeShock = 0f;
	}
}
