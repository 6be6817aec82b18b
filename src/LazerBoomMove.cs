/*
 * Moves a fired laser bolt along its local -Z axis at 300 units per second. It is destroyed after
 * a fixed lifetime or on its first collision, and it freezes while the boss or player is dead or
 * the game is paused.
 */
using UnityEngine;

public class LazerBoomMove : MonoBehaviour
{
	public float ScaleFrom = 0f;
	
	void Start () 
	{
		
	}

	void Update () 
	{
		if (BossBloodControl.BossDead == true || GetHit.Dead == true || GetHit.Pause == true)
		{	
			return;
		}
		
		// ScaleFrom acts as a timer here: starting from 0 and growing 5 per second, it reaches 50
		// after about 10 seconds.
		if (ScaleFrom < 50)
		{
			ScaleFrom += Time.deltaTime*5;
			transform.Translate(0,0,-Time.deltaTime*300);
		}
		else
		{	
			Destroy(transform.gameObject);
			Resources.UnloadUnusedAssets();
		}
	}
		
	void OnCollisionEnter(Collision collision) 
	{
		Destroy(transform.gameObject);
		Resources.UnloadUnusedAssets();
	}
}
