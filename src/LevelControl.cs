/*
 * Holds static progression settings shared across scripts. Each Update makes MaxRound 1000 in
 * endless mode and 11 otherwise.
 */
using UnityEngine;

public class LevelControl : MonoBehaviour
{
	public static bool EndlessMode;	
	public static int MaxRound;	
	public static int WeaponLevel = 1; 
	public static int ShieldLevel = 1;
	public static int Level = 1;
	
	void Update () 
	{	
		if (EndlessMode)
		{
			MaxRound = 1000;
		}
		else
		{
			MaxRound = 11;
		}
	}	
}
