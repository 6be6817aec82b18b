/*
 * Drives a flying enemy's animation state and laser fire each frame. It turns toward "Myself" and
 * aims "FlyGun" there. A random roll above RanToFire, while the static AreaFire is set, starts a
 * Ready phase. After TimeToHold it switches to Hold and spawns one "LazerBoomScale" under
 * "LazerPlace", then returns to Fly 0.8 seconds later. The static BeHurt flag interrupts this with
 * a short Hurt animation and sound, and the chosen animation name is played at the end of every
 * Update.
 */
using UnityEngine;

public class LazerManFire : MonoBehaviour
{
	public float Time_to_hold;
	float TimeToReturn;
	float ran;
	public float RanToFire;
	public bool B_Ready;

	public string AnimationName;
	
	public static bool AreaFire;
	
	/// <summary>
	/// CanFire is static, so while one charge is live no instance of this script spawns another.
	/// </summary>
	public static bool CanFire = true;
	
	public static bool BeHurt;
	float TimeHurt;
	
	public AudioClip Hurt;
	
	void Start () 
	{
		AnimationName = "Fly";
	}
	/// <summary>
	/// TimeToHold is the fixed threshold; Time_to_hold is the accumulator compared against it.
	/// </summary>
	float TimeToHold = 0.6f;
	
	void Update () 
	{	
		if (GetHit.Dead == true || GetHit.Pause == true)
		{
			return;
		}
		if (BeHurt == false)
		{	
			if (BossBloodControl.BossDead == true)
			{	
				AnimationName = "Dead";
			}
			else
			{
				transform.LookAt(GameObject.Find("Myself").transform);
				GameObject.Find("FlyGun").transform.LookAt(GameObject.Find("Myself").transform);
				// Random.Range with ints excludes the upper bound, so ran is 0 to 99. With
				// RanToFire 95, only 96 to 99 start firing, about 4% per frame.
				ran = Random.Range(0, 100);
				
				if (ran > RanToFire && AreaFire == true)
				{
					B_Ready = true;
				}
				
				if (B_Ready == true)
				{
					if (AnimationName != "Ready")
					{
						AnimationName = "Ready";
					}
					Time_to_hold += Time.deltaTime;
					if (Time_to_hold > TimeToHold)
					{	
						if (AnimationName != "Hold")
						{
							AnimationName = "Hold";
						}
						if (!GameObject.Find("LazerBoomScale") && CanFire == true)
						{
							GameObject obj = Instantiate(Resources.Load("Prefabs/LazerBoomScale", typeof(GameObject))) as GameObject;
							obj.transform.parent = GameObject.Find("LazerPlace").transform;
							obj.name = "LazerBoomScale";
							obj.transform.localPosition = Vector3.zero;
							obj.transform.localEulerAngles = Vector3.zero;
							obj.transform.localScale = Vector3.one;
							CanFire = false;
						}
						//---------------------------------
						TimeToReturn += Time.deltaTime;
						if (TimeToReturn > 0.8f)
						{
							AnimationName = "Fly";
							B_Ready = false;
							Time_to_hold = 0;
							TimeToReturn = 0;
							CanFire = true;
						}
					}
				}
			}
		}
		else
		{
			// BeHurt is cleared at once so one setting of the flag gives one Hurt episode.
			AnimationName = "Hurt"; BeHurt = false;
		}	
		
		if (AnimationName == "Hurt")
		{
			audio.PlayOneShot(Hurt);
			TimeHurt += Time.deltaTime;
			// Hurt persists until 0.04 seconds have built up, and the clip is started again on
			// each frame of that time.
			if (TimeHurt > 0.04f)
			{	
				AnimationName = "Fly";
				BeHurt = false;
				
				TimeHurt = 0;
			}
		}
		animation.Play(AnimationName);
	}
}
