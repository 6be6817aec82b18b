/*
 * Every frame while the player is alive, makes sure a "MainN" object exists under "Mains", loaded
 * from Prefabs/War/Mains with N from ShieldLevel.
 */
using UnityEngine;

public class LoadMain : MonoBehaviour
{	
	void Start ()
	{	
	}
	
	void Update () 
	{	
		if (GetHit.Dead == true)
		{
			return;
		}
		// The name includes the current ShieldLevel, so after a level change the next frame
		// creates the matching prefab.
		if (!GameObject.Find("Main" + LevelControl.ShieldLevel))
		{
			//---------------- Load Main Scene ------------
			GameObject obj = Instantiate(Resources.Load("Prefabs/War/Mains/Main" + LevelControl.ShieldLevel, typeof(GameObject))) as GameObject;
			obj.transform.parent = GameObject.Find ("Mains").transform;
			obj.name = "Main" + LevelControl.ShieldLevel;
			obj.transform.localPosition = Vector3.zero;
			obj.transform.localEulerAngles = Vector3.zero;
			obj.transform.localScale = Vector3.one;
		}
	}
}
