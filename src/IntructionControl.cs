/*
 * Runs a short instruction sequence. Awake shows page 1, and each left click is raycast into the
 * scene. Hitting an object named "Next" or "Back" plays the click sound, moves the page counter up
 * or down, and rebuilds the page with CreateIntruction. The page is a "Prefabs/IntructionN" prefab
 * kept as this object's child. When the counter reaches 3, LoadMenu spawns the "iBow" and "Menu"
 * prefabs in place of another page.
 */
using UnityEngine;

public class IntructionControl : MonoBehaviour
{
	
	Touch touch;	
	Ray ray;	
	RaycastHit hit;
	
	// ------------------ Music ---------------
	public AudioClip click;
	
	// --------------- Int Value ---------------
	int Intruction = 1;	

	// --------------- Function ---------------
	void Start () { }	
	void Awake () { CreateIntruction(); }	
	void OnGUI () { }
	
	void Update () 
	{
		// --------------------- Touch -----------------------
		if (Input.touchCount != 0)
		{	
			for (int i=0; i<Input.touchCount; i++) 
			{
			touch = Input.GetTouch (i);	
	        if (touch.phase==TouchPhase.Began)
				{		
					
				}
	     	}
		}

		// -------------------- Mouse Control ------------------
		if (Input.GetMouseButtonDown(0))
		{	
			// The mouse position is turned into a ray from the main camera, so whichever collider
			// is under the cursor decides the action by its name.
			ray = Camera.main.ScreenPointToRay (new Vector3(Input.mousePosition.x,Input.mousePosition.y,0));	
			if (Physics.Raycast (ray.origin, ray.direction*10, out hit)) 
			{	
				if (hit.transform.name == "Next")
				{	
					audio.PlayOneShot(click);					
					Intruction++; CreateIntruction();
				}				
				if (hit.transform.name == "Back")
				{	
					audio.PlayOneShot(click);					
					Intruction--; CreateIntruction();
				}					
			}
		}	
	}

	void CreateIntruction () 
	{	
		// Only pages 1 and 2 exist as prefabs here; for example pressing Next on page 2 makes the
		// counter 3, which goes to LoadMenu.
		if (Intruction < 3)
		{
			// Only the first child is destroyed, so this object is expected to hold a single page
			// at a time.
			if (transform.GetChildCount() != 0) 
			{
				Destroy (transform.GetChild(0).gameObject);
				Resources.UnloadUnusedAssets();
			}
			
			// The name check keeps a second copy of the same page from being created if it already
			// exists in the scene.
			if (!GameObject.Find("Intruction"+Intruction))
			{	
				GameObject obj = Instantiate(Resources.Load("Prefabs/Intruction"+Intruction, typeof(GameObject))) as GameObject;
				obj.name = "Intruction"+Intruction;
				obj.transform.parent = transform;
				obj.transform.localPosition = Vector3.zero;
				obj.transform.localEulerAngles = Vector3.zero;
			}
		}
		else
		{
			LoadMenu();
		}		
	}

	void LoadMenu () 
	{	
		
		// LoadMenu looks for the exact name "Intruction", not the numbered page names set in
		// CreateIntruction.
		if (GameObject.Find("Intruction"))
		{
			Destroy (GameObject.Find("Intruction").gameObject);
			Resources.UnloadUnusedAssets();
		}

		if (!GameObject.Find("iBow"))
		{	
			GameObject obj = Instantiate(Resources.Load("Prefabs/iBow", typeof(GameObject))) as GameObject;
			obj.name = "iBow";
		}	
		
		if (!GameObject.Find("Menu"))
		{	
			GameObject obj = Instantiate(Resources.Load("Prefabs/Menus/Menu", typeof(GameObject))) as GameObject;
			obj.name = "Menu";
		}	
	}
}
