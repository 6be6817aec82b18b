/*
 * Every frame, fills an empty "WeaponPlace" with the "WeaponLevelN" prefab for the current
 * WeaponLevel. Unlike the menu loaders, it has no dead-player check.
 */
using UnityEngine;

public class LoadWeapon : MonoBehaviour
{	
	void Start ()
	{	
	}
	
	void Update () 
	{	
		// The check looks only at whether "WeaponPlace" has children, so an existing weapon is
		// kept even after WeaponLevel changes.
		if (GameObject.Find ("WeaponPlace").transform.GetChildCount() == 0)
		{
			GameObject obj = Instantiate(Resources.Load("Prefabs/War/Weapons/WeaponLevel" + 
			LevelControl.WeaponLevel, typeof(GameObject))) as GameObject;
			obj.transform.parent = GameObject.Find ("WeaponPlace").transform;
			obj.transform.localPosition = Vector3.zero;
			obj.transform.localEulerAngles = Vector3.zero;
			obj.transform.localScale = Vector3.one;
			obj.name = "WeaponLevel" + LevelControl.WeaponLevel;
			
		}
	}					
}
