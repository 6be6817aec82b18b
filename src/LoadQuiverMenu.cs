/*
 * Every frame while the player is alive, makes sure a "Quiver" object exists under
 * "Locator_Quiver". It is loaded from the menu folder chosen by WeaponLevel.
 */
using UnityEngine;

public class LoadQuiverMenu : MonoBehaviour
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
		// The fixed name means a WeaponLevel change does not create a new copy while a "Quiver"
		// object is still present.
		if (!GameObject.Find("Quiver"))
		{
			//---------------- Quiver ------------
			GameObject obj = Instantiate(Resources.Load("Prefabs/Menus/Level" + LevelControl.WeaponLevel + "/Quiver", 
			typeof(GameObject))) as GameObject;
			obj.transform.parent = GameObject.Find ("Locator_Quiver").transform;
			obj.name = "Quiver";
			obj.transform.localPosition = Vector3.zero;
			obj.transform.localEulerAngles = Vector3.zero;
			obj.transform.localScale = Vector3.one;
		}
	}
}
