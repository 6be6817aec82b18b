/*
 * Animates an end-of-level tally. Each frame, Update counts four displayed totals up by one toward
 * the static kill counts in ScoreKeeping, prices each row once it is done, and sums the rows into
 * Total when all four are finished. OnGUI draws a count for each row and shows each price, and
 * then the total, as their flags turn true. Five seconds after the total appears, Update moves
 * LevelControl.Level on, zeroes the kills, sets both GetHit health values to 10, and BackMenu
 * swaps the War object for the menu.
 */
using UnityEngine;

public class ScoreControl : MonoBehaviour 
{
	
	public GUIStyle Style_Font;
	private	float SumSpears = 0f, SumArchers = 0f, SumSwords = 0f, SumItems = 0f;
	public	float QuanSpear = 0f, QuanArcher = 0f, QuanSword = 0f, QuanItem = 0f, Total = 0f;
	public	bool CalSpear = false, CalArcher = false, CalSword = false, CalItem = false, CalTotal = false;
	public bool TurnOffScore = false;
	float TimeToPlay = 0;
	
	void	OnGUI ()
	{
		// Rows sit at fixed offsets from the screen centre (-260, -190, -130, -70), with counts at
		// x - 160 and prices on the centre line.
		GUI.Label (new Rect (Screen.width/2 - 160, Screen.height/2 - 260 , 500, 300), " x     " + this.QuanSpear,Style_Font);
		if(CalSpear)
		{
			GUI.Label (new Rect (Screen.width/2 , Screen.height/2 - 260, 500 , 300 ), "  =    " +	this.SumSpears , Style_Font );
		}
	    GUI.Label (new Rect (Screen.width/2 - 160, Screen.height/2 - 190, 500, 300), " x     " + this.QuanArcher,Style_Font);
		if(CalArcher)
		{
			GUI.Label (new Rect (Screen.width/2 , Screen.height/2 - 190, 500 , 300 ), "  =    " +	this.SumArchers , Style_Font );
		}
		GUI.Label (new Rect (Screen.width/2 - 160, Screen.height/2 - 130, 500, 300), " x     " + this.QuanSword,Style_Font);
		if(CalSword)
		{
			GUI.Label (new Rect (Screen.width/2 , Screen.height/2 - 130, 500 , 300 ), "  =    " +	this.SumSwords , Style_Font );
		}
		GUI.Label (new Rect (Screen.width/2 - 160, Screen.height/2 - 70, 500, 300), " x     " + this.QuanItem,Style_Font);
		if(CalItem)
		{
			GUI.Label (new Rect (Screen.width/2 , Screen.height/2 - 70, 500 , 300 ), "  =    " +	this.SumItems , Style_Font );
		}
		GUI.Label (new Rect (Screen.width/2 - 160, Screen.height/2 - 40, 500 , 300 ), " -------------------------", Style_Font);
		if(CalTotal)
		{
			GUI.Label (new Rect (Screen.width/2 - 30, Screen.height/2, 500 , 300 ), "$ " + this.Total , Style_Font );
		}
	}
	
	void Start ()
	{

	}
	// Update is called once per frame
	void	Update ()
	{
		if(ScoreKeeping.KillSpears != 0)
		{
			// Counting up by one per frame animates the tally: with 3 kills the row shows 1, 2, 3
			// over three frames and is priced on the fourth.
			if(QuanSpear < ScoreKeeping.KillSpears)
			{
				QuanSpear ++;
			}
			else if(QuanSpear >= ScoreKeeping.KillSpears)
			{
				QuanSpear = ScoreKeeping.KillSpears;
				CalSpear = true;
				// Each kind has its own unit value (20 here, then 40, 60 and 100), so 3 spear
				// kills give 60.
				SumSpears = 20 * QuanSpear;
			}
		}
		else
		{
			// A kind with no kills is marked done at once, and its price stays 0.
			CalSpear = true;
		}
		if(ScoreKeeping.KillArchers != 0)
		{
			if(QuanArcher < ScoreKeeping.KillArchers)
			{
				QuanArcher ++;
			}
			else if(QuanArcher >= ScoreKeeping.KillArchers)
			{
				QuanArcher = ScoreKeeping.KillArchers;
				CalArcher = true;
				SumArchers = 40 * QuanArcher;
			}
		}
		else
		{
			CalArcher = true;
		}
		if(ScoreKeeping.KillSwords != 0)
		{
			if(QuanSword < ScoreKeeping.KillSwords)
			{
				QuanSword ++;
			}
			else if(QuanSword >= ScoreKeeping.KillSwords)
			{
				QuanSword = ScoreKeeping.KillSwords;
				CalSword = true;
				SumSwords = 60 * QuanSword;
			}
		}
		else
		{
			CalSword = true;
		}
		if(ScoreKeeping.KillItems != 0)
		{
			if(QuanItem < ScoreKeeping.KillItems)
			{
				QuanItem ++ ;
			}
			else if(QuanItem >= ScoreKeeping.KillItems)
			{
				QuanItem = ScoreKeeping.KillItems;
				CalItem = true;
				SumItems = 100 * QuanItem;
			}
		}
		else
		{
			CalItem = true;
		}
		// The !TurnOffScore guard makes the total get computed once; after that only the delay
		// timer below runs.
		if(CalSpear && CalArcher && CalSword && CalItem && !TurnOffScore)
		{
			Total = SumSpears + SumArchers + SumSwords + SumItems;
			CalTotal = true;
			TurnOffScore = true;
		}
		if(TurnOffScore)
		{
			TimeToPlay += Time.deltaTime;
			if(TimeToPlay > 5)
			{
				// Level 3 is the last: it wraps to 1, and any other level goes up by one.
				if(LevelControl.Level != 3)
				{
					LevelControl.Level ++;
					ScoreKeeping.KillItems = 0;
					ScoreKeeping.KillSwords = 0;
					ScoreKeeping.KillArchers = 0;
					ScoreKeeping.KillSpears = 0;
					GetHit.MyBlood = 10;
					GetHit.CastleBlood = 10;
					BackMenu();
				}
				else
				{
					LevelControl.Level = 1;
					ScoreKeeping.KillItems = ScoreKeeping.KillSwords = ScoreKeeping.KillArchers = ScoreKeeping.KillSpears = 0;
					GetHit.MyBlood = 10;
					GetHit.CastleBlood = 10;
					BackMenu();
				}
				
			}
		}
	}
	
	void	BackMenu ()
	{
		// Zeroes both round counters and clears TurnOffScore before swapping the War object for a
		// Menu instance.
		RoundControl.Round = CreateEnemy.Round = 0;
		TurnOffScore = false;
		if(GameObject.Find("War"))
		{
			Destroy(GameObject.Find("War").gameObject);
			Resources.UnloadUnusedAssets();
		}
		if(!GameObject.Find("Menu"))
		{
			GameObject NewMenu = Instantiate(Resources.Load("Prefabs/Menus/Menu", typeof(GameObject))) as GameObject;
			NewMenu.name = "Menu";
			MenuControl.b_Mission = false;
		}
	}
	
}
