using UnityEngine;
using Xunit;

// The boss level, and the endless mode that its death opens (J14, J7 by play).
public class BossTests : System.IDisposable
{
	public BossTests() { Game.Reset(); }
	public void Dispose() { Assert.Empty(Driver.Errors); }

	static Transform Boss() { return GameObject.Find("BlackFly").transform; }

	// Full shots at the fixed aim until one meets the boss.
	static void ShootBoss()
	{
		int blood = BossBloodControl.BossBlood;
		for (int shot = 0; shot < 20 && BossBloodControl.BossBlood == blood; shot++)
		{
			Game.Shoot(1);
			Driver.Seconds(1);
		}
	}

	[Fact]
	public void J14_the_boss_flies_fires_bleeds_and_its_death_ends_the_stage_in_endless_mode()
	{
		LevelControl.WeaponLevel = 3;
		LevelControl.ShieldLevel = 3;
		Game.War(3);
		Vector3 start = Boss().position;
		ShootBoss();
		Assert.Equal(97, BossBloodControl.BossBlood);
		Assert.Equal("Prefabs/War/BossBlood/90", GameObject.Find("BossBlood").renderer.material.name);
		Assert.NotEqual(start, Boss().position);
		while (GetHit.MyBlood == 10) Driver.Run(1);
		Assert.Equal(9, GetHit.MyBlood);

		// Full shots, and cover while a lazer flies at the player until it has passed, until the boss dies.
		while (!BossBloodControl.BossDead && !GetHit.Dead)
		{
			GameObject lazer = GameObject.Find("LazerBoomMove");
			if (!lazer || lazer.transform.position.x < 380)
			{
				Game.Shoot(1);
				Driver.Seconds(0.5f);
			}
			else
			{
				Driver.Press(900, 80);
				while (lazer && lazer.transform.position.x > 380 && !BossBloodControl.BossDead) Driver.Run(1);
				Driver.Release();
			}
		}
		Assert.True(BossBloodControl.BossDead);
		Assert.False(GameObject.Find("BossBlood").renderer.enabled);
		Assert.True(LevelControl.EndlessMode);
		Driver.Seconds(1.5f);
		Assert.True(Game.Drew("GUIText \"Finish Stage\""));
		Assert.Equal(1, GameObject.Find("RoundPanels").transform.GetChildCount());
		Assert.False(GameObject.Find("BlackFly"));
		Driver.Seconds(2);
		Assert.False(GameObject.Find("War"));
		Assert.True(GameObject.Find("Menu"));

		// The menu's mission now opens the endless chooser, and the level chosen runs a thousand rounds.
		Driver.Tap(512, 600);
		Assert.True(GameObject.Find("Endless"));
		Driver.Tap(125, 700);
		Driver.Seconds(1.1f);
		Assert.Equal(1, LevelControl.Level);
		Assert.True(GameObject.Find("War/Levels/Level1"));
		Assert.Equal(1000, LevelControl.MaxRound);
		Driver.Run(1);
		Assert.True(Game.Drew("GUIText \"Round 1\""));
	}

	[Fact]
	public void A_lazer_costs_the_level_over_the_shield_level()
	{
		LevelControl.ShieldLevel = 2;
		Game.War(3);
		while (!GameObject.Find("LazerBoomMove")) Driver.Run(1);
		Assert.True(LazerManFire.AreaFire);
		while (GameObject.Find("LazerBoomMove")) Driver.Run(1);
		Assert.Equal(8.5f, GetHit.MyBlood);
		Assert.True(GameObject.Find("Blood").guiTexture.enabled);
	}

	[Fact]
	public void The_boss_circles_and_swings_between_its_zones_firing_only_after_CanFireLeft()
	{
		Game.War(3);
		// The player keeps in cover, out of the lazers' way.
		Driver.Press(900, 80);
		Transform boss = Boss(), orbit = GameObject.Find("Orbit").transform;
		bool reversed = false, forwardAgain = false;
		while (!forwardAgain && Time.time < 40)
		{
			Assert.False(LazerManFire.AreaFire && !reversed && boss.position.z > 400 + 400 * Mathf.Sin(18 * Mathf.Deg2Rad));
			Driver.Run(1);
			Vector3 d = boss.position - orbit.position;
			Assert.Equal(400, Mathf.Sqrt(d.x * d.x + d.z * d.z), 1);
			reversed |= BlackFlyControl.Speed == -0.5f;
			forwardAgain = reversed && BlackFlyControl.Speed == 0.5f;
		}
		Assert.True(forwardAgain);
		Assert.False(LazerManFire.AreaFire);
	}
}
