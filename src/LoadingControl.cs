/*
 * Shows a full-screen loading texture for five seconds. It then removes the "Loading" object and
 * creates the "War" prefab for the current level once.
 */
using UnityEngine;

public class LoadingControl : MonoBehaviour
{	
	float TimeLoading;
	void Start () 
	{	
		// Offsetting the inset by half the screen centres the full-screen rectangle on the
		// texture's anchor position.
		gameObject.guiTexture.pixelInset = new Rect((-Screen.width/2),(-Screen.height/2),
		Screen.width,Screen.height);
	}

	void Update () 
	{		
		if (TimeLoading < 5)
		{
			TimeLoading += Time.deltaTime;
		}
		else
		{	
			if (GameObject.Find ("Loading"))
			{
				Destroy (GameObject.Find("Loading").gameObject);
				Resources.UnloadUnusedAssets();
			}
			// The name check means later frames, which still reach this branch, do not create
			// another "War".
			if (!GameObject.Find ("War"))
			{
				GameObject War = Instantiate(Resources.Load("Prefabs/War/WarLevel" + LevelControl.Level,
				typeof(GameObject))) as GameObject;				
				War.name = "War";
			}
		}		
	}			
}
