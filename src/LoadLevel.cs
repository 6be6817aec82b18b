/*
 * On Awake, creates the battlefield prefab "Prefabs/War/LevelN" under "Levels", with N from
 * LevelControl.Level. This happens only if "Levels" has no children and no object of that name
 * exists. Update clears MoneyControl.b_Money on every frame.
 */
using UnityEngine;

public class LoadLevel : MonoBehaviour
{	
	void Start ()
	{	
	}
	
	void Awake () 
	{	
		Load();
	}

	void Update () 
	{
		//-------------------------
		if (MoneyControl.b_Money)
		{
			MoneyControl.b_Money = false;
		}
	}
		
	void Load ()
	{	
		if (GameObject.Find ("Levels").transform.GetChildCount() == 0 )
		{	
			// For Level 2 this gives "Level2", used both as the prefab path and the object name.
			string LevelName = "Level" + LevelControl.Level;
			
			if (!GameObject.Find(LevelName))
			{
				GameObject obj = Instantiate(Resources.Load ("Prefabs/War/" + LevelName, typeof(GameObject))) as GameObject;	
				obj.transform.parent = GameObject.Find ("Levels").transform;
				obj.transform.localPosition = Vector3.zero;
				obj.transform.localScale = Vector3.one;				
				obj.transform.localEulerAngles = Vector3.zero;					
				obj.name = LevelName;
			}
		}
	}
}
