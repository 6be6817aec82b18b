/*
 * Every frame while the player is alive, makes sure a menu "Weapon" object exists under
 * "Locator_Wp". It is loaded from the menu folder chosen by WeaponLevel.
 */
using UnityEngine;

public class LoadWeaponMenu : MonoBehaviour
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
		if (!GameObject.Find("Weapon"))
		{
			//---------------- Weapon ------------
			GameObject obj = Instantiate(Resources.Load("Prefabs/Menus/Level" + LevelControl.WeaponLevel + "/Weapon", 
			typeof(GameObject))) as GameObject;
			obj.transform.parent = GameObject.Find ("Locator_Wp").transform;
			obj.name = "Weapon";
			obj.transform.localPosition = Vector3.zero;
			obj.transform.localEulerAngles = Vector3.zero;
			obj.transform.localScale = Vector3.one;
		}
	}
}
