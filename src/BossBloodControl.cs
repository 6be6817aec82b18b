/*
 * Tracks the boss's health in static fields that other components read and reset. While health is
 * at least 1, the health bar's material is swapped to match the current tens. The first frame that
 * health drops below 1 hides the bar, sets BossDead, spawns a round panel and turns on endless
 * mode. Each hit from a Player-tagged collider costs LevelControl.WeaponLevel health.
 */
using UnityEngine;

public class BossBloodControl : MonoBehaviour {
	
	public static int BossBlood = 100;
	private int OldBlood;
	public static bool BossDead;
	
	void OnGUI(){
	}
	
	void Update () {
		if(BossBlood < 1){ 
			// BossDead stays set afterwards, so the death steps run only once.
			if(BossDead) return;
			GameObject.Find("BossBlood").transform.renderer.enabled = false;
			BossDead = true;
			GameObject ShopPanel = Instantiate(Resources.Load("Prefabs/RoundPanel")) as GameObject;
			ShopPanel.transform.parent = GameObject.Find("RoundPanels").transform;
			ShopPanel.transform.localPosition = Vector3.zero;
			LevelControl.EndlessMode = true;
		}
		else{
			// Integer division picks the material by tens: health 73 gives 73/10 = 7, loading
			// ".../BossBlood/70".
			GameObject.Find("BossBlood").transform.renderer.material = Resources.Load("Prefabs/War/BossBlood/" + BossBlood/10 + "0",typeof(Material)) as Material;
		}
	}
	
	void OnCollisionEnter(Collision collision){
		switch(collision.transform.tag){
			case "Player":
				Instantiate(Resources.Load("Prefabs/SparkBloodBoss", typeof(GameObject)), collision.transform.position, Quaternion.identity);
				BossBlood -= LevelControl.WeaponLevel;
				LazerManFire.BeHurt = true;
				break;
		}		
	}
}
