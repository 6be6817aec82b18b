/*
 * Four static kill counters, read and zeroed by ScoreControl.
 */
using UnityEngine;

public class ScoreKeeping : MonoBehaviour 
{
	public static int KillSpears = 0;
	public static int KillArchers = 0;
	public static int KillSwords = 0;
	public static int KillItems = 0;
	

	void Start ()
	{
	}
	void Update ()
	{
	}
}
