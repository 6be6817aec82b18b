/*
 * Every frame while the player is alive, makes sure a menu "Main" exists under "Mains". It is
 * loaded from the Prefabs/Menus/LevelN folder chosen by ShieldLevel.
 */
using UnityEngine;

public class LoadMainMenu : MonoBehaviour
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
		// The fixed name means a ShieldLevel change does not create a new copy while a "Main"
		// object is still present.
		if (!GameObject.Find("Main"))
		{
			//---------------- Load Main Scene ------------
			GameObject obj = Instantiate(Resources.Load("Prefabs/Menus/Level" + LevelControl.ShieldLevel + "/Main", 
			typeof(GameObject))) as GameObject;
			obj.transform.parent = GameObject.Find ("Mains").transform;
			obj.name = "Main";
			obj.transform.localPosition = Vector3.zero;
			obj.transform.localEulerAngles = Vector3.zero;
			obj.transform.localScale = Vector3.one;
		}
	}
}
