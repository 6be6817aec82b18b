/*
 * Spawns spear, archer and sword enemies in numbered rounds. Awake shows a round panel and starts
 * round 1. In Update, each frame advances the spawn timers. Once EnemiesPerRound, which this code
 * only sets, reaches 0, a panel is shown and the next round starts five seconds later. Round and
 * the per-type totals are static, so they outlive this object. After RoundControl.Maxround2
 * rounds, spawning stops and only the panel is kept up.
 */
using UnityEngine;

public class CreateEnemy : MonoBehaviour {
	
	private float TimeToCreateSpears = 0;
	private float TimeToCreateArchers = 0;
	private float TimeToCreateSwords = 0;
	
	/// <summary>
	/// Static and only incremented here. Other code steps it back so the following NewRound repeats
	/// the same round.
	/// </summary>
	public static int Round = 0;
	public static int EnemiesPerRound;
	
	public static int NoSpears = 0;
	public static int NoArchers = 0; 
	public static int NoSwords = 0;
	
	/// <summary>
	/// Counts spawned this round. They are compared with the static totals and cleared in NewRound.
	/// </summary>
	private int NowNoSpears = 0;
	private int NowNoArchers = 0;
	private int NowNoSwords = 0;
	
	/// <summary>
	/// Caps on how many archers or swords may be alive at once, checked against child counts.
	/// </summary>
	private int NoArchersPer = 0;
	private int NoSwordsPer = 0;

	private float TimeSpears = 4;
	private float TimeArchers = 5;
	private float TimeSwords = 4;
	
	private int OldRound = 0;
	
	private float TimeToNewRound = 0;
	
	private bool CreatedRound = false;
	
	void Awake (){
		// The panel is created before NewRound, so with Round still 0 it shows round 1.
		CreateRoundPanel();
		NewRound();
	}
	void Start (){
		GameObject.Find("LevelControl").GetComponent<MoneyControl>().WidthMoney = 100;
		GameObject.Find("LevelControl").GetComponent<MoneyControl>().HeightMoney = 40;
	}
	
	void Update () {
		if(GetHit.Dead || GetHit.Pause) 
			return;
		
		if(Round < RoundControl.Maxround2){
		// The countdown only runs while nothing is left this round. CreatedRound keeps it from
		// calling CreateRoundPanel again each frame.
		if(EnemiesPerRound == 0){
			if(!CreatedRound){
				CreateRoundPanel();
			}
			TimeToNewRound += Time.deltaTime;
			if(TimeToNewRound > 5){
				// NewRound clears TimeToNewRound, so it fires once per gap.
				NewRound();
			}
		}
		CreateEnemies(NoSpears, TimeSpears, NoArchers, TimeArchers, NoArchersPer, NoSwords, TimeSwords, NoSwordsPer);
		}
		else CreateRoundPanel();
	}
	
	void NewRound(){
		TimeToNewRound = 0;
		Round ++;
		
		// Rounds above 10 reuse the round 10 numbers. From round 5 the archer cap, and from round
		// 9 the sword cap, follow LevelControl.Level. Fields a case doesn't set keep their
		// previous values.
		switch(Round){
		case 1: 
			EnemiesPerRound = 5;
			NoSpears = 5;
		break;
		
		case 2: 
			EnemiesPerRound = 9;
			NoSpears = 8;
			NoArchers = 1;
			NoArchersPer = 1;
		break;

		case 3: 
			EnemiesPerRound = 11;
			NoSpears = 10;
			NoArchers = 1;
			NoArchersPer = 1;
		break;

		case 4: 
			EnemiesPerRound = 12;
			NoSpears = 10;
			NoArchers = 2;
			NoArchersPer = 1;
		break;

		case 5: 
			EnemiesPerRound = 18;
			NoSpears = 15;
			NoArchers = 3;
			NoArchersPer = LevelControl.Level;
		break;

		case 6: 
			EnemiesPerRound = 23;
			NoSpears = 20;
			NoArchers = 3;
			NoArchersPer = LevelControl.Level;
		break;

		case 7: 
			EnemiesPerRound = 34;
			NoSpears = 30;
			NoArchers = 3;
			NoSwords = 1;
			NoArchersPer = LevelControl.Level;
			NoSwordsPer = 1;
		break;

		case 8: 
			EnemiesPerRound = 36;
			NoSpears = 30;
			NoArchers = 4;
			NoSwords = 2;
			NoArchersPer = LevelControl.Level;
			NoSwordsPer = 1;
		break;
		
		case 9: 
			EnemiesPerRound = 37;
			NoSpears = 30;
			NoArchers = 4;
			NoSwords = 3;
			NoArchersPer = LevelControl.Level;
			NoSwordsPer = LevelControl.Level;
		break;
		
		case 10: 
			EnemiesPerRound = 39;
			NoSpears = 30;
			NoArchers = 5;
			NoSwords = 4;
			NoArchersPer = 2;
			NoSwordsPer = 2;
		break;
				
		default:
			EnemiesPerRound = 39;
			NoSpears = 30;
			NoArchers = 5;
			NoSwords = 4;
			NoArchersPer = 2;
			NoSwordsPer = 2;
		break;}
		
		NowNoSpears = NowNoArchers = NowNoSwords = 0;
		
		// The spawn intervals are put back to 4, 5 and 4 seconds each round.
		TimeSpears = 4;
		TimeSwords = 4;
		TimeArchers = 5;
		
		CreatedRound = false;
	}
	
	private void CreateEnemies(int NumSpears, float timeSpears, int NumArchers, float timeArchers, int ArchersPerRound, int NumSwords, float timeSwords, int SwordsPerRound){
		// Spears have no live cap, so they appear every timeSpears seconds until NumSpears have
		// spawned, for example 5 spears 4 seconds apart in round 1.
		if(NowNoSpears < NumSpears){
			TimeToCreateSpears += Time.deltaTime;
			if(TimeToCreateSpears > timeSpears){
				GameObject NewSpear = Instantiate(Resources.Load("Prefabs/SpearLevel" + LevelControl.Level, typeof(GameObject))) as GameObject;
				NewSpear.transform.parent = GameObject.Find("Spears").transform;
				NewSpear.transform.localRotation = Quaternion.identity;
				NewSpear.transform.localPosition = Vector3.zero;
				NewSpear.transform.localScale = Vector3.one;
				NewSpear.transform.LookAt(GameObject.Find("Point1").transform.position);
				NewSpear.name = "Spear";
				TimeToCreateSpears = 0;
				NowNoSpears ++;
			}
		}
		
		// An archer's timer only runs while fewer than ArchersPerRound archers are children of
		// "Archers", so new ones wait until one of those is removed.
		if(NumArchers != 0 && NowNoArchers < NumArchers && GameObject.Find("Archers").transform.GetChildCount() < ArchersPerRound){
			TimeToCreateArchers += Time.deltaTime;
			if(TimeToCreateArchers > timeArchers){
				GameObject NewArcher = Instantiate(Resources.Load("Prefabs/ArcherLevel" + LevelControl.Level, typeof(GameObject))) as GameObject;
				NewArcher.transform.parent = GameObject.Find("Archers").transform;
				NewArcher.transform.localRotation = Quaternion.identity;
				NewArcher.transform.localPosition = Vector3.zero;
				NewArcher.transform.localScale = new Vector3(2.5f,2.5f,2.5f);
				NewArcher.transform.LookAt(GameObject.Find("Point1").transform.position);
				NewArcher.name = "Archer";
				TimeToCreateArchers = 0;
				NowNoArchers ++;
			}
		}
		
		if(NumArchers != 0 && NowNoSwords < NumSwords && GameObject.Find("Swords").transform.GetChildCount() < SwordsPerRound){
			TimeToCreateSwords += Time.deltaTime;
			if(TimeToCreateSwords > timeSwords){
				GameObject NewSword = Instantiate(Resources.Load("Prefabs/SwordLevel" + LevelControl.Level, typeof(GameObject))) as GameObject;
				NewSword.transform.parent = GameObject.Find("Swords").transform;
				NewSword.transform.localRotation = Quaternion.identity;
				NewSword.transform.localPosition = Vector3.zero;
				NewSword.transform.localScale = new Vector3(2.5f,2.5f,2.5f);
				NewSword.transform.LookAt(GameObject.Find("Point1").transform.position);
				NewSword.name = "Sword";
				TimeToCreateSwords = 0;
				NowNoSwords ++;
			}
		}
	}
	
	void CreateRoundPanel(){
		if(!GameObject.Find("RoundPanel")){
			GameObject RoundPanel = Instantiate(Resources.Load("Prefabs/RoundPanel",typeof(GameObject))) as GameObject;
			// The panel announces the next round, Round + 1.
			RoundControl.Round = Round + 1;
			RoundPanel.name = "RoundPanel";
			if(GameObject.Find("War"))
				RoundPanel.transform.parent = GameObject.Find("War").transform;
		}
		// Set even when a panel already exists, which stops the Update loop from calling this
		// again until NewRound clears it.
		CreatedRound = true;
	}
}
