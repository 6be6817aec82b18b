/*
 * Handles the player-death screen. Update counts the time since the static b_Dead flag was set.
 * Once that passes TimeToB_dead, OnGUI clears the "Mains" children, shows a full-screen overlay
 * and offers two buttons. PlayAgain rebuilds the level prefab for another try. Shop tears the
 * level down and opens the menu. Both reset the shared health, score and boss values.
 */
using UnityEngine;

public class DeadControl : MonoBehaviour {
	
	public static bool b_Dead = false;
	
	private float timer;
	public static float TimeToB_dead;
	
	public GUIStyle style_Shop;
	
	void Start () {
		// Centres the texture on the screen and sizes it to cover all of it.
		gameObject.guiTexture.pixelInset = new Rect(-Screen.width/2, -Screen.height/2, Screen.width, Screen.height);
	}
	
	void OnGUI () {
		if(b_Dead){
		if(timer > TimeToB_dead){
			// Destroys at most one "Mains" child per OnGUI call, so several children are cleared
			// over several calls.
			if(GameObject.Find("Mains").transform.GetChildCount() > 0){
				Destroy(GameObject.Find("Mains").transform.GetChild(0).gameObject);
				Resources.UnloadUnusedAssets();
			}
			
			GameObject.Find("Main Camera").camera.enabled = true;
			transform.guiTexture.enabled = true;
			// Both buttons are drawn with empty labels, so their look comes from the overlay and
			// style_Shop.
			if(GUI.Button(new Rect(Screen.width/2 - 130,Screen.height/2 - 25,260,50),string.Empty)){
				PlayAgain();
			}
			
			if(GUI.Button(new Rect(Screen.width/2 - 50,Screen.height/2 + 75,100,100),string.Empty,style_Shop)){
				Shop();
			}
		}
		}
		else transform.guiTexture.enabled = false;
	}
	
	void Update (){
		if(!b_Dead)
			timer = 0;
		else timer += Time.deltaTime;
	}
	
	void PlayAgain(){
		// Stepping Round back lets the next NewRound, which increments it, replay the round that
		// was lost.
		CreateEnemy.Round --;
		ScoreKeeping.KillSpears = ScoreKeeping.KillArchers = ScoreKeeping.KillSwords = ScoreKeeping.KillItems = 0;
		GameObject.Find("Main Camera").camera.enabled = true;
		GetHit.MyBlood = 10;
		GetHit.CastleBlood = 10;
		GetHit.Dead = false;
		b_Dead = false;
		if(GameObject.Find("Blood")){
			Destroy(GameObject.Find("Blood").gameObject);
			Resources.UnloadUnusedAssets();
		}
		
		if(GameObject.Find("War")){
			Destroy(GameObject.Find("War").transform.gameObject);
			Resources.UnloadUnusedAssets();
		}
		
		GameObject War = Instantiate(Resources.Load("Prefabs/War/WarLevel" + LevelControl.Level,typeof(GameObject))) as GameObject;
		War.name = "War";
		
		// Level 3 gets no round panel from here.
		if(LevelControl.Level != 3){
			GameObject RoundPanel = Instantiate(Resources.Load("Prefabs/RoundPanel",typeof(GameObject))) as GameObject;
			RoundPanel.name = "RoundPanel";
			RoundPanel.transform.parent = War.transform;
		}
		
		if(GameObject.Find("Mains").transform.GetChildCount() > 0){
			GameObject.Find("Mains").transform.GetChild(0).transform.animation.Play("Fire");
		}
		
		FireControl.B_Eye = false;
		BossBloodControl.BossBlood = 100;
	}
	
	void Shop(){
		// Mirrors PlayAgain's resets, but opens a Menu instead of rebuilding "War". A new Menu is
		// made only if none exists.
		CreateEnemy.Round --;
		ScoreKeeping.KillSpears = ScoreKeeping.KillArchers = ScoreKeeping.KillSwords = ScoreKeeping.KillItems = 0;
		GameObject.Find("Main Camera").camera.enabled = true;
		GetHit.MyBlood = 10;
		GetHit.CastleBlood = 10;
		GetHit.Dead = false;
		b_Dead = false;
		
		if(GameObject.Find("War")){
			Destroy(GameObject.Find("War").gameObject);
			Resources.UnloadUnusedAssets();
		}
		
		if(!GameObject.Find("Menu")){
			GameObject NewMenu = Instantiate(Resources.Load("Prefabs/Menus/Menu",typeof(GameObject))) as GameObject;
				NewMenu.name = "Menu";
				MenuControl.b_Mission = false;
		}
		
		FireControl.B_Eye = false;
		BossBloodControl.BossBlood = 100;
	}
}
