using System.Collections.Generic;
using UnityEngine;
using Xunit;

// Levels 1 and 2 from the loading screen to the score board (J8-J13).
public class BattleTests
{
	public BattleTests() { Game.Reset(); }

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
		Driver.Seconds(20.5f);
		Assert.Equal(5, GameObject.Find("Spears").transform.GetChildCount());
		while (CreateEnemy.EnemiesPerRound > 0 && Time.time < 120) Driver.Run(1);
		Assert.Equal(5, GetHit.CastleBlood);
		Driver.Run(2);
		Assert.True(Game.Drew("GUIText \"Round 2\""));
		Driver.Seconds(5);
		Assert.Equal(2, CreateEnemy.Round);
		Assert.Equal(9, CreateEnemy.EnemiesPerRound);
		Driver.Seconds(5);
		Assert.Equal(1, GameObject.Find("Archers").transform.GetChildCount());
		Assert.Empty(Driver.Errors);
	}

	[Fact]
	public void Each_round_of_the_table_is_the_sum_of_its_kinds()
	{
		Start.Build();
		for (int round = 1; round <= 11; round++)
		{
			CreateEnemy.Round = round - 1;
			Object.Destroy(Object.Instantiate(Resources.Load("Prefabs/War/WarLevel1")));
			Assert.Equal(round, CreateEnemy.Round);
			Assert.Equal(CreateEnemy.EnemiesPerRound, CreateEnemy.NoSpears + CreateEnemy.NoArchers + CreateEnemy.NoSwords);
			Driver.Run(1);
		}
		Assert.Equal(30, CreateEnemy.NoSpears);
	}

	[Fact]
	public void After_the_last_round_the_stage_finishes_and_the_score_board_comes()
	{
		Game.Menu();
		CreateEnemy.Round = 10;
		Driver.Tap(512, 600);
		Driver.Seconds(6.4f);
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
		int[] cost = new int[enemies.Length];
		while ((enemies[0] || enemies[1]) && Time.time < 200)
		{
			int blood = GetHit.CastleBlood;
			bool[] was = new bool[enemies.Length];
			for (int i = 0; i < enemies.Length; i++) if (was[i] = enemies[i]) paths[i].Add(enemies[i].position);
			Driver.Run(1);
			for (int i = 0; i < enemies.Length; i++) if (was[i] && !enemies[i]) cost[i] = blood - GetHit.CastleBlood;
		}
		return cost;
	}

	// How near the path comes to a point, seen from above.
	static float Nearest(List<Vector3> path, float x, float z)
	{
		float d = float.MaxValue;
		foreach (Vector3 p in path) d = Mathf.Clamp(Vector3.Distance(new Vector3(p.x, 0, p.z), new Vector3(x, 0, z)), 0, d);
		return d;
	}

	[Fact]
	public void J9_spearmen_and_swordsmen_walk_and_turn_to_the_castle()
	{
		for (int level = 1; level <= 2; level++)
		{
			Game.Reset();
			Game.Menu();
			CreateEnemy.Round = 6;
			LevelControl.Level = level;
			Driver.Tap(512, 600);
			Driver.Seconds(9.1f);
			GetHit.CastleBlood = 100;
			List<Vector3>[] paths = { new List<Vector3>(), new List<Vector3>() };
			int[] cost = Follow(new[] { First("Spears"), First("Swords") }, paths);
			// Each leaves its first corner where the arc meets the next leg, and ends at a castle exit.
			Assert.Equal(new[] { 1, 3 }, cost);
			Assert.True(Nearest(paths[0], 0, 500) < 2);
			Assert.True(Nearest(paths[0], 0, 115) < 25);
			Assert.True(Nearest(paths[1], 0, level == 1 ? 550 : 500) < 2);
			Assert.True(Nearest(paths[1], 0, 115) < 25);
			Assert.Empty(Driver.Errors);
		}
	}
}
