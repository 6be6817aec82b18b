/*
 * Plays the war scene through Game and Driver, which tap, hold and release at screen points and
 * run frames or seconds, then checks enemy waves, walking paths, shots, hits, the death screen and
 * the score board against the game's static counters. Each test starts from the Game.Reset in the
 * constructor, and Dispose fails any test during which Driver.Errors gathered an entry, even if
 * every assert passed. Tests set statics such as GetHit.CastleBlood or ScoreKeeping kills right
 * after Game.War to shape a situation, then read them back. Follow, Nearest, ShootFirstSpear, Hit
 * and EnemyArrow hold the longer traces that several tests share.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// Levels 1 and 2 from the loading screen to the score board (J8-J13).
public class BattleTests : System.IDisposable
{
	public BattleTests() { Game.Reset(); }
	public void Dispose() { Assert.Empty(Driver.Errors); }

	/// <summary>
	/// Gives the holder's first child, or null while it has none; a holder that is not in the scene
	/// makes Find return null and this throw.
	/// </summary>
	static Transform First(string holder)
	{
		Transform t = GameObject.Find(holder).transform;
		return t.GetChildCount() > 0 ? t.GetChild(0) : null;
	}

	[Fact]
	public void J8_waves_follow_the_round_table_and_the_next_round_comes_when_one_is_gone()
	{
		Game.War(1);
		Assert.True(Game.Drew("GUIText \"Round 1\""));
		Assert.Equal(5, CreateEnemy.EnemiesPerRound);
		// Twenty and a half seconds bring out all five round 1 spearmen; the frame loop below then
		// runs until the round's count is 0, with 120 s of game time as a stop so a stuck round
		// fails instead of hanging.
		Driver.Seconds(20.5f);
		Assert.Equal(5, GameObject.Find("Spears").transform.GetChildCount());
		while (CreateEnemy.EnemiesPerRound > 0 && Time.time < 120) Driver.Run(1);
		Assert.Equal(5, GetHit.CastleBlood);
		// Two frames after the last enemy goes the Round 2 text is drawn; five seconds later the
		// counter and the nine-enemy count have moved on, and five more bring the first archer.
		Driver.Run(2);
		Assert.True(Game.Drew("GUIText \"Round 2\""));
		Driver.Seconds(5);
		Assert.Equal(2, CreateEnemy.Round);
		Assert.Equal(9, CreateEnemy.EnemiesPerRound);
		Driver.Seconds(5);
		Assert.Equal(1, GameObject.Find("Archers").transform.GetChildCount());
	}

	[Fact]
	public void Each_round_of_the_table_is_the_sum_of_its_kinds()
	{
		Start.Build();
		for (int round = 1; round <= 11; round++)
		{
			// Setting Round one below the wanted value makes the next WarLevel1 instance raise it
			// by one, as the next assert checks, and fill the three kind counts for that round.
			CreateEnemy.Round = round - 1;
			Object.Destroy(Object.Instantiate(Resources.Load("Prefabs/War/WarLevel1")));
			Assert.Equal(round, CreateEnemy.Round);
			Assert.Equal(CreateEnemy.EnemiesPerRound, CreateEnemy.NoSpears + CreateEnemy.NoArchers + CreateEnemy.NoSwords);
			// Destroy only queues the instance, so a frame runs before the next round is built.
			Driver.Run(1);
		}
		// After the loop NoSpears holds the round 11 value, 30.
		Assert.Equal(30, CreateEnemy.NoSpears);
	}

	[Fact]
	public void After_the_last_round_the_stage_finishes_and_the_score_board_comes()
	{
		Game.War(1, 10);
		// At 1.3 s the Finish Stage text is up but the board is not; two seconds more bring the
		// board and take Mains away.
		Driver.Seconds(1.3f);
		Assert.True(Game.Drew("GUIText \"Finish Stage\""));
		Assert.False(GameObject.Find("Scores/ScoreBoard"));
		Driver.Seconds(2);
		Assert.True(GameObject.Find("Scores/ScoreBoard"));
		Assert.False(GameObject.Find("Mains"));
	}

	// Follows enemies until they are gone; gives their paths and the castle blood lost in the
	// frame that each went.
	static int[] Follow(Transform[] enemies, List<Vector3>[] paths)
	{
		// cost[i] stays 0 for an enemy still present when the loop stops.
		int[] cost = new int[enemies.Length];
		// Only the first two enemies decide when to stop, as callers pass two; 200 s of game time
		// is the cap.
		while ((enemies[0] || enemies[1]) && Time.time < 200)
		{
			int blood = GetHit.CastleBlood;
			bool[] was = new bool[enemies.Length];
			// was[i] takes the transform's implicit bool, so a null or destroyed enemy adds no
			// position.
			for (int i = 0; i < enemies.Length; i++) if (was[i] = enemies[i]) paths[i].Add(enemies[i].position);
			Driver.Run(1);
			// Blood is read before the frame, so this is what the castle lost in the frame the
			// enemy vanished: 100 before and 99 after gives 1.
			for (int i = 0; i < enemies.Length; i++) if (was[i] && !enemies[i]) cost[i] = blood - GetHit.CastleBlood;
		}
		return cost;
	}

	// How near the path comes to a point, seen from above.
	static float Nearest(List<Vector3> path, float x, float z)
	{
		float d = float.MaxValue;
		// Clamp with d as its top keeps the smaller distance, a running minimum; both points have
		// y set to 0, and an empty path gives float.MaxValue.
		foreach (Vector3 p in path) d = Mathf.Clamp(Vector3.Distance(new Vector3(p.x, 0, p.z), new Vector3(x, 0, z)), 0, d);
		return d;
	}

	[Fact]
	public void J9_spearmen_and_swordsmen_walk_and_turn_to_the_castle()
	{
		for (int level = 1; level <= 2; level++)
		{
			// The constructor resets only once, so each level runs from its own reset.
			Game.Reset();
			Game.War(level, 6);
			Driver.Seconds(4);
			GetHit.CastleBlood = 100;
			List<Vector3>[] paths = { new List<Vector3>(), new List<Vector3>() };
			int[] cost = Follow(new[] { First("Spears"), First("Swords") }, paths);
			// Each leaves its first corner where the arc meets the next leg, and ends at a castle exit.
			Assert.Equal(new[] { 1, 3 }, cost);
			// The swordsman's first mark is at z 550 on level 1 and 500 on level 2.
			Assert.True(Nearest(paths[0], 0, 500) < 2);
			Assert.True(Nearest(paths[0], 0, 115) < 25);
			Assert.True(Nearest(paths[1], 0, level == 1 ? 550 : 500) < 2);
			Assert.True(Nearest(paths[1], 0, 115) < 25);
			Assert.Empty(Driver.Errors);
		}
	}

	[Fact]
	public void Level_2_spearmen_take_each_of_the_three_routes_to_the_castle()
	{
		Game.War(2, 6);
		GetHit.CastleBlood = 100;
		// A spearman leaves only at a castle exit, as none is shot.
		Transform spears = GameObject.Find("Spears").transform;
		Dictionary<Transform, int> route = new Dictionary<Transform, int>();
		HashSet<int> reached = new HashSet<int>();
		while (reached.Count < 3 && Time.time < 150)
		{
			// Each spearman's rand is taken before every frame, so it is still known in the frame
			// he goes; the loop stops at three routes or 150 s.
			for (int i = 0; i < spears.GetChildCount(); i++) route[spears.GetChild(i)] = spears.GetChild(i).GetComponent<SpearMove>().rand;
			Driver.Run(1);
			foreach (KeyValuePair<Transform, int> r in route) if (!r.Key) reached.Add(r.Value);
		}
		Assert.Equal(new HashSet<int> { 3, 4, 5 }, reached);
	}

	[Fact]
	public void J10_hold_charges_release_fires_and_cover_eye_and_pause_answer()
	{
		LevelControl.WeaponLevel = 3;
		Game.War(1);
		// (900, 230) is the fire button: holding it makes a reload arrow and starts Main1's Ready
		// animation; two seconds give power 10.
		Driver.Press(900, 230);
		Assert.True(GameObject.Find("Arrow_Reloads/Arrow_Reload"));
		Assert.True(GameObject.Find("Main1").animation.IsPlaying("Ready"));
		Driver.Seconds(2);
		Assert.Equal(10, FireControl.Power);
		Assert.True(Game.Drew("Label (982, 10, 64, 256) \"Textture/Power/Thunder/10\""));
		Assert.True(GameObject.Find("Arrow_Reload/Thunder1").renderer.enabled);
		Driver.Release();
		Assert.True(GameObject.Find("WeaponLevel3").animation.IsPlaying("Fire"));
		Assert.False(GameObject.Find("Arrow_Reload"));
		Transform arrow = GameObject.Find("War/Arrow_Fire").transform;
		Assert.Equal(20, arrow.GetComponent<ArrowControl>().speed);
		Assert.Equal(0.25f, arrow.GetComponent<ArrowControl>().angle);
		Driver.Run(10);
		// Ten frames after release the arrow is between z 190 and 200 and between 5 and 9.9 high;
		// three seconds later it is gone.
		Assert.InRange(arrow.position.z, 190, 200);
		Assert.InRange(arrow.position.y, 5, 9.9f);
		Driver.Seconds(3);
		Assert.False(arrow);

		// (900, 80) is cover: the player's collider becomes a trigger, Main1 crouches and the
		// camera drops, all undone on release.
		Driver.Press(900, 80);
		Driver.Run(10);
		Assert.True(GameObject.Find("Main1").GetComponent<Collider>().isTrigger);
		Assert.True(GameObject.Find("Main1").animation.IsPlaying("Stand_Cround"));
		Assert.True(GameObject.Find("Main Camera").transform.localPosition.y < 0);
		Driver.Release();
		Assert.False(GameObject.Find("Main1").GetComponent<Collider>().isTrigger);
		Assert.Equal(Vector3.zero, GameObject.Find("Main Camera").transform.localPosition);

		// A finger that slides off cover or the fire button still lets go where it lifts.
		Driver.Press(900, 80);
		Driver.Release(500, 400);
		Assert.False(GameObject.Find("Main1").GetComponent<Collider>().isTrigger);
		Driver.Press(900, 230);
		Driver.Seconds(1);
		Driver.Release(500, 400);
		Assert.True(GameObject.Find("War/Arrow_Fire"));
		Driver.Seconds(3);

		// (920, 370) turns the eye on; the same two-second shot then leaves at 24 instead of 20.
		Driver.Tap(920, 370);
		Assert.True(Game.Drew("Button (874, 348, 100, 100) \"Textture/EyeOn\""));
		Game.Shoot(2);
		Assert.Equal(24, GameObject.Find("Arrow_Fire").GetComponent<ArrowControl>().speed);

		Transform spear = First("Spears");
		// (512, 40) toggles pause: the spearman stays put for a paused second and moves again
		// after the second tap.
		Driver.Tap(512, 40);
		Assert.True(Game.Drew("Textture/PauseOn"));
		Vector3 at = spear.position;
		Driver.Seconds(1);
		Assert.Equal(at, spear.position);
		Driver.Tap(512, 40);
		Driver.Seconds(1);
		Assert.NotEqual(at, spear.position);
	}

	[Fact]
	public void A_weak_shot_is_slower_and_falls_sooner_and_a_tap_fires_nothing()
	{
		Game.War(1);
		// A 0.3 s hold counts as a tap and fires nothing; 0.7 s fires at 16 and 2 s at 20.
		Game.Shoot(0.3f);
		Assert.False(GameObject.Find("Arrow_Fire"));
		float[] heightAt300 = new float[2];
		float[] hold = { 0.7f, 2 };
		for (int i = 0; i < 2; i++)
		{
			Game.Shoot(hold[i]);
			Transform arrow = GameObject.Find("Arrow_Fire").transform;
			Assert.Equal(i == 0 ? 16 : 20, arrow.GetComponent<ArrowControl>().speed);
			while (arrow.position.z < 300) Driver.Run(1);
			// The arrow passes z 300 in whole frames, so its height is carried back along its
			// heading: at z 304 and y 8 with forward (0, -0.1, 1), 8 - 4 × -0.1 gives 8.4.
			heightAt300[i] = arrow.position.y - (arrow.position.z - 300) * arrow.forward.y / arrow.forward.z;
			Driver.Seconds(3);
		}
		Assert.True(heightAt300[0] < heightAt300[1] - 1);
	}

	// Charges, and lets go when the first spearman walks his last leg, 300 or nearer.
	static Transform ShootFirstSpear()
	{
		Driver.Press(900, 230);
		Transform spear = First("Spears");
		// Waits for a spearman at z 300 or less heading for a point whose name starts with Point9;
		// a null or destroyed one is replaced by Spears' current first child.
		while (!spear || spear.position.z > 300 || !spear.GetComponent<SpearMoveLevel1>().NextPoint.name.StartsWith("Point9"))
		{
			Driver.Run(1);
			if (!spear) spear = First("Spears");
		}
		Driver.Release();
		// Half a second lets the arrow land before the caller checks.
		Driver.Seconds(0.5f);
		return spear;
	}

	[Fact]
	public void J11_arrows_kill_and_kills_pay_by_kind()
	{
		LevelControl.WeaponLevel = 3;
		Game.War(1, 6);
		GetHit.CastleBlood = 100;
		for (int shot = 0; shot < 25; shot++) { Game.Shoot(1); Driver.Seconds(1); }
		Assert.True(ScoreKeeping.KillSpears > 0);
		Assert.True(ScoreKeeping.KillArchers > 0);
		Assert.True(ScoreKeeping.KillSwords > 0);
		// Money must match kills at 20 a spearman, 40 an archer, 60 a swordsman and 100 an item.
		Assert.Equal(20 * ScoreKeeping.KillSpears + 40 * ScoreKeeping.KillArchers + 60 * ScoreKeeping.KillSwords + 100 * ScoreKeeping.KillItems, MoneyControl.Money);
	}

	[Fact]
	public void An_arrow_hurts_an_enemy_with_more_blood_than_the_weapon_level_and_kills_the_rest()
	{
		Game.War(1);
		Transform spear = ShootFirstSpear();
		EnemyGetHit enemy = spear.GetComponent<EnemyGetHit>();
		Assert.False(enemy.Died);
		// At the default weapon level the first hit leaves 1 blood; the second kills, paying 20,
		// and 2.2 s later the body is gone and the count drops from 5 to 4.
		Assert.Equal(1, enemy.Blood);
		Game.Shoot(1);
		Driver.Seconds(0.5f);
		Assert.True(enemy.Died);
		Assert.Equal(1, ScoreKeeping.KillSpears);
		Assert.Equal(20, MoneyControl.Money);
		Driver.Seconds(2.2f);
		Assert.False(spear);
		Assert.Equal(4, CreateEnemy.EnemiesPerRound);
	}

	[Fact]
	public void Shot_items_give_money_or_castle_blood_up_to_ten()
	{
		Game.War(1);
		string[] items = { "ItemMoney", "ItemBlood", "ItemBlood" };
		// Starting at 9, the first blood item brings castle blood to the cap of 10 and the second
		// cannot pass it.
		GetHit.CastleBlood = 9;
		foreach (string name in items)
		{
			GameObject item = Object.Instantiate(Resources.Load("Prefabs/" + name, typeof(GameObject))) as GameObject;
			item.transform.position = new Vector3(0, 5, 200);
			item.name = name;
			// The parent setter keeps the world pose, so the item stays at (0, 5, 200) under War.
			item.transform.parent = GameObject.Find("War").transform;
			Game.Shoot(1);
			Driver.Seconds(0.5f);
			Assert.False(item.renderer.enabled);
		}
		Assert.Equal(100, MoneyControl.Money);
		Assert.Equal(1, ScoreKeeping.KillItems);
		Assert.Equal("+ 100", GameObject.Find("Moneys/Money").guiText.text);
		Assert.Equal(10, GetHit.CastleBlood);
	}

	// An enemy arrow: any box tagged EnemyArrow, brought onto the player.
	static void Hit(GameObject arrow)
	{
		// Moving it away for a frame first makes each call a new arrival at the player, so calls
		// made one after another keep hitting.
		arrow.transform.position = new Vector3(0, 10, 500);
		Driver.Run(1);
		arrow.transform.position = GameObject.Find("Mains").transform.position;
		Driver.Run(1);
	}

	static GameObject EnemyArrow()
	{
		GameObject arrow = new GameObject("EnemyArrow");
		arrow.tag = "EnemyArrow";
		arrow.AddComponent<BoxCollider>();
		return arrow;
	}

	[Fact]
	public void J12_hits_cost_blood_and_flash_and_death_brings_the_death_screen()
	{
		// Shield level 2 makes a hit cost 0.5: 10 drops to 9.5 while the label still shows 10, and
		// the Blood flash is off within 0.4 s.
		LevelControl.ShieldLevel = 2;
		Game.War(1);
		GameObject arrow = EnemyArrow();
		Hit(arrow);
		Assert.Equal(9.5f, GetHit.MyBlood);
		Assert.True(GameObject.Find("Blood").guiTexture.enabled);
		Assert.True(Game.Drew("Label (74, 74, 64, 256) \"Textture/Power/MyBlood/10\""));
		Assert.True(Game.Drew("Label (10, 74, 64, 256) \"Textture/Power/CastleBlood/10\""));
		Driver.Seconds(0.4f);
		Assert.False(GameObject.Find("Blood").guiTexture.enabled);
		while (GetHit.MyBlood > 1) Hit(arrow);
		// Hits go on until 1 is left; the next one kills and switches to Camera2, and the death
		// buttons come only after 2.6 s.
		Assert.True(Game.Drew("Textture/Power/MyBlood/1\""));
		Assert.False(GetHit.Dead);
		Hit(arrow);
		Assert.True(GetHit.Dead);
		Assert.True(GameObject.Find("Camera2").camera.enabled);
		Assert.False(GameObject.Find("Main Camera").camera.enabled);
		Assert.False(Game.Drew("Button (382, 359, 260, 50)"));
		Driver.Seconds(2.6f);
		Assert.True(Game.Drew("Button (382, 359, 260, 50)"));
		Assert.True(Game.Drew("Button (462, 459, 100, 100)"));
		Assert.True(Game.Drew("GUITexture  (-512, -384, 1024, 768) on Dead"));
		Assert.False(GameObject.Find("Main2"));
	}

	[Fact]
	public void Play_again_restarts_the_round_with_full_blood()
	{
		Game.War(1);
		Driver.Seconds(5);
		GameObject arrow = EnemyArrow();
		while (!GetHit.Dead) Hit(arrow);
		// A kill count set before the restart shows that play again clears it; (512, 384) is play
		// again.
		ScoreKeeping.KillSpears = 4;
		Driver.Seconds(3);
		Driver.Tap(512, 384);
		Assert.False(GetHit.Dead);
		Assert.Equal(10, GetHit.MyBlood);
		Assert.Equal(0, ScoreKeeping.KillSpears);
		Driver.Run(1);
		Assert.Equal(1, CreateEnemy.Round);
		Assert.Equal(0, GameObject.Find("Spears").transform.GetChildCount());
		Assert.True(GameObject.Find("Mains/Main1"));
		Assert.True(Game.Drew("GUIText \"Round 1\""));
	}

	[Fact]
	public void Castle_blood_at_nought_shows_the_death_screen_at_once_and_shop_goes_to_the_menu()
	{
		Game.War(1);
		// Castle blood at 1 reaches 0 from the enemies alone, so MyBlood stays 10, Main Camera
		// stays on and the buttons come two frames later.
		GetHit.CastleBlood = 1;
		while (!GetHit.Dead) Driver.Run(1);
		Assert.Equal(10, GetHit.MyBlood);
		Assert.True(GameObject.Find("Main Camera").camera.enabled);
		Assert.False(GameObject.Find("Camera2").camera.enabled);
		Driver.Run(2);
		Assert.True(Game.Drew("Button (382, 359, 260, 50)"));
		// (512, 260) is the shop button: it leaves War for Menu and resets round to 0 and castle
		// blood to 10.
		Driver.Tap(512, 260);
		Driver.Run(1);
		Assert.False(GameObject.Find("War"));
		Assert.True(GameObject.Find("Menu"));
		Assert.Equal(0, CreateEnemy.Round);
		Assert.Equal(10, GetHit.CastleBlood);
	}

	[Fact]
	public void J13_score_board_counts_kills_at_their_prices_then_opens_the_next_level()
	{
		Game.War(1, 10);
		// Kills of 3, 2, 1 and 1 at 20, 40, 60 and 100 give rows of 60, 80, 60 and 100, totalling
		// 300.
		ScoreKeeping.KillSpears = 3;
		ScoreKeeping.KillArchers = 2;
		ScoreKeeping.KillSwords = 1;
		ScoreKeeping.KillItems = 1;
		Driver.Seconds(3.4f);
		Assert.True(GameObject.Find("ScoreBoard"));
		Assert.True(Game.Drew("Label (352, 124, 500, 300) \" x     3\""));
		Assert.True(Game.Drew("Label (512, 124, 500, 300) \"  =    60\""));
		Assert.True(Game.Drew("Label (512, 194, 500, 300) \"  =    80\""));
		Assert.True(Game.Drew("Label (512, 254, 500, 300) \"  =    60\""));
		Assert.True(Game.Drew("Label (512, 314, 500, 300) \"  =    100\""));
		Assert.True(Game.Drew("Label (482, 384, 500, 300) \"$ 300\""));
		// Five seconds after the board, level 2 is open, kills are cleared and the menu is back;
		// (512, 600) then starts level 2 within 5.1 s.
		Driver.Seconds(5);
		Assert.Equal(2, LevelControl.Level);
		Assert.Equal(0, ScoreKeeping.KillSpears);
		Assert.False(GameObject.Find("War"));
		Assert.True(GameObject.Find("Menu"));
		Driver.Tap(512, 600);
		Driver.Seconds(5.1f);
		Assert.True(GameObject.Find("War/Levels/Level2"));
	}
}
