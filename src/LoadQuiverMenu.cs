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
		if (!GameObject.Find("Quiver"))
		{
			//---------------- Quiver ------------
			GameObject obj1 = Instantiate(Resources.Load("Prefabs/Menus/Level" + LevelControl.WeaponLevel + "/Quiver", 
			typeof(GameObject))) as GameObject;
			obj1.transform.parent = GameObject.Find ("Locator_Quiver").transform;
			obj1.name = "Quiver";
			obj1.transform.localPosition = Vector3.zero;
			obj1.transform.localEulerAngles = Vector3.zero;
			obj1.transform.localScale = Vector3.one;
		}
	}
}
