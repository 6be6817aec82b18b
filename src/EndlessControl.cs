/*
 * Shows a full-screen level picker for endless mode. After five idle seconds, its image toggles
 * between two textures every 0.3 seconds. A click or touch in one of two fixed screen rectangles
 * sets LevelControl.Level to 1 or 2 and swaps in that choice's image. One second later,
 * LoadEndless removes the picker and makes sure a "War" level exists. OnGUI draws whichever
 * texture is current.
 */
using UnityEngine;

public class EndlessControl : MonoBehaviour {
	
		private Texture2D flashScreen;
    	public GUIStyle myStyle;
	
		private bool On = false;
		private bool Choose;
	
		private float Timer;
		private float timer3;
	
		private Touch touch;
	
		void Start (){
		flashScreen = Resources.Load("Textture/Endless/Endless", typeof(Texture2D)) as Texture2D;
    	}
		
		void Update(){
		if(Choose == false){
		Timer += Time.deltaTime;
		// Timer is only reset by a choice, so once past 5 seconds the flashing keeps going until
		// one is made.
		if(Timer > 5){
			timer3 += Time.deltaTime;
			if(timer3 > 0.3f){
				if(On){
					flashScreen = Resources.Load("Textture/Endless/Endless", typeof(Texture2D)) as Texture2D;
					timer3 = 0;
					On = false;
				}
				else{
					flashScreen = Resources.Load("Textture/Endless/Endless1", typeof(Texture2D)) as Texture2D;
					timer3 = 0;
					On = true;
				}
			}
		}
		}
		else{
			Timer += Time.deltaTime;
			// Choose is never cleared, so LoadEndless runs every frame after this point. Its "War"
			// check stops the level from being built twice.
			if(Timer > 1) LoadEndless();
		}
			
		if(Input.GetMouseButtonDown(0)){
			// Mouse and touch positions are screen pixels from the bottom-left, so these
			// rectangles sit at fixed pixel spots and don't scale with resolution.
			if(Input.mousePosition.x > 100 && Input.mousePosition.x< 150 && Input.mousePosition.y > 660 && Input.mousePosition.y < 730){
				flashScreen = Resources.Load("Textture/Endless/Endless2", typeof(Texture2D)) as Texture2D;
				Timer = 0;
				Choose = true;
				LevelControl.Level = 1;
			}
			if(Input.mousePosition.x > 100 && Input.mousePosition.x< 160 && Input.mousePosition.y > 450 && Input.mousePosition.y < 530){
				flashScreen = Resources.Load("Textture/Endless/Endless3", typeof(Texture2D)) as Texture2D;
				Timer = 0;
				Choose = true;
				LevelControl.Level = 2;
			}
		}
		
			if(Input.touchCount != 0){
				// Only touches in the Began phase count, so a held finger doesn't choose again
				// each frame.
				for(int i=0; i<Input.touchCount; i++){
					touch = Input.GetTouch(i);
					if(touch.position.x > 100 && touch.position.x< 150 && touch.position.y > 660 && touch.position.y < 730 && touch.phase == TouchPhase.Began){
						flashScreen = Resources.Load("Textture/Endless/Endless2", typeof(Texture2D)) as Texture2D;
						Timer = 0;
						Choose = true;
						LevelControl.Level = 1;
					}
					if(touch.position.x > 100 && touch.position.x< 160 && touch.position.y > 450 && touch.position.y < 530 && touch.phase == TouchPhase.Began){
						flashScreen = Resources.Load("Textture/Endless/Endless3", typeof(Texture2D)) as Texture2D;
						Timer = 0;
						Choose = true;
						LevelControl.Level = 2;
					}
				}
			}
		}

		void OnGUI() {
        // Uses the texture as the style's background so the empty box fills the screen with it.
        myStyle.normal.background = flashScreen;
	    GUI.Box(new Rect(0,0,Screen.width,Screen.height), string.Empty, myStyle);	    
	}
		
		void LoadEndless (){
			if(GameObject.Find("Endless")){
				Destroy(GameObject.Find("Endless").gameObject);
				Resources.UnloadUnusedAssets();
			}
			
			if(!GameObject.Find("War")){				
				GameObject War = Instantiate(Resources.Load("Prefabs/War/WarLevel" + LevelControl.Level,typeof(GameObject))) as GameObject;
				War.name = "War";
			}
		
			GameObject EndlessPanel = Resources.Load("Prefabs/RoundPanel",typeof(GameObject)) as GameObject;
			EndlessPanel.name = "EndlessPanel";
		}
}
