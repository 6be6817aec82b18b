/*
 * Every frame, makes sure the three tags for the category named in str exist. Any missing tag is
 * instantiated from the PopUp prefabs and parented under its slot.
 */
using UnityEngine;

public class LoadTag : MonoBehaviour
{
	public string str;
	public string StaticW_2;
	public string StaticW_3;
	
	public static bool Buyed_WeaponLevel2;
	public static bool Buyed_WeaponLevel3;
	public static bool Buyed_ShieldLevel2;
	public static bool Buyed_ShieldLevel3;
	
	void Update () 
	{ 	
		LoadWeaponTag ();
	}	
	
	void LoadWeaponTag ()
	{	
		// With str "Weapon", i = 1 loads Prefabs/Menus/PopUp/Weapons/TagWeapon1 and parents it
		// under the "Weapons/Tag1" path.
		for (int i=1; i<=3; i++)
		{	
			if (!GameObject.Find("Tag"+ str + i))
			{
				GameObject obj = Instantiate(Resources.Load
				("Prefabs/Menus/PopUp/" + str + "s/Tag" + str + i, typeof(GameObject))) as GameObject;
				obj.transform.parent = GameObject.Find (str + "s/" + "Tag" + i).transform;
				obj.name = "Tag"+ str + i;
				obj.transform.localPosition = Vector3.zero;
				obj.transform.localScale = Vector3.one;			
				obj.transform.localEulerAngles = Vector3.zero;
			}
		}
	}	
}
