/*
 * Each test starts from Game.Reset and then drives the scene only through the Driver: it builds
 * the start with Start.Build or Game.Menu, taps fixed screen coordinates and advances frames or
 * seconds. It then checks objects by name, strings the GUI drew, PlayerPrefs and the scripts'
 * static fields. Because those statics are shared, the tests depend on the assembly-wide switch in
 * Game.cs that stops xUnit running them in parallel.
 */
using UnityEngine;
using Xunit;

// The splash, the instructions, the menu, the shops, the loading screen and the endless chooser (J1-J7).
public class MenuTests : System.IDisposable
{
	/// <summary>
	/// Restores every non-const, non-readonly static field of the scripts' assembly to the value
	/// recorded on the first reset, so money, levels and modes set by an earlier test do not leak
	/// in.
	/// </summary>
	public MenuTests() { Game.Reset(); }
	/// <summary>
	/// Runs after each test, so a test also fails when the driver recorded any error, even if every
	/// assert passed.
	/// </summary>
	public void Dispose() { Assert.Empty(Driver.Errors); }

	[Fact]
	public void J1_splash_follows_the_orientation_then_opens_the_instructions()
	{
		Start.Build();
		Driver.Run(1);
		Assert.True(Game.Drew("Box (0, 0, 1024, 768) \"\" on Textture/FlashScreen_Nam"));
		Driver.Turn(iPhoneOrientation.Portrait);
		Driver.Run(1);
		Assert.True(Game.Drew("on Textture/FlashScreen_Dung"));
		// GamePlay reads 0 while the splash shows and becomes 1 once the four seconds have run and
		// the first instruction page has replaced the splash.
		Assert.Equal(0, PlayerPrefs.GetInt("GamePlay"));
		Driver.Seconds(4);
		Assert.Equal(1, PlayerPrefs.GetInt("GamePlay"));
		Assert.False(GameObject.Find("FlashScreen"));
		Assert.True(GameObject.Find("Intruction/Intruction1"));
	}

	[Fact]
	public void J2_next_and_back_page_through_the_instructions_to_the_menu()
	{
		Start.Build();
		Driver.Seconds(4.1f);
		// At (900, 100) is the next page and at (124, 100) the previous one; two nexts from page
		// one leave the instructions, so there are two pages.
		Driver.Tap(900, 100);
		Assert.True(GameObject.Find("Intruction/Intruction2"));
		Assert.False(GameObject.Find("Intruction1"));
		Driver.Tap(124, 100);
		Assert.True(GameObject.Find("Intruction/Intruction1"));
		Driver.Tap(900, 100);
		Driver.Tap(900, 100);
		Assert.False(GameObject.Find("Intruction"));
		Assert.True(GameObject.Find("Menu"));
	}

	[Fact]
	public void J3_menu_shows_money_toggles_support_and_opens_the_mission()
	{
		Game.Menu();
		// Money is set after the menu is built, so the extra frame is needed before the label
		// shows the new amount.
		MoneyControl.Money = 250;
		Driver.Run(1);
		Assert.True(Game.Drew("Label (462, 20, 265, 40) \"$ 250\""));
		Renderer panel = GameObject.Find("SupportTag/SupportPanel").renderer;
		Driver.Tap(512, 480);
		Assert.True(panel.enabled);
		Driver.Tap(512, 480);
		Assert.False(panel.enabled);
		// The level is set before the mission tap because the loading screen picks its texture
		// from it, LoadingLevel2 here.
		LevelControl.Level = 2;
		Driver.Tap(512, 600);
		Assert.False(GameObject.Find("Menu"));
		Assert.True(Game.Drew("GUITexture Textture/LoadingLevel2 (-512, -384, 1024, 768) on Loading"));
		Assert.False(Game.Drew("$ 250"));
	}

	[Fact]
	public void J3_mission_in_endless_mode_opens_the_chooser_with_full_blood()
	{
		Game.Menu();
		LevelControl.EndlessMode = true;
		GetHit.MyBlood = 3;
		Driver.Tap(512, 600);
		Assert.True(GameObject.Find("Endless"));
		Assert.False(GameObject.Find("Loading"));
		// Blood was set to 3 above, so 10 proves that opening the chooser refilled it.
		Assert.Equal(10, GetHit.MyBlood);
	}

	/// <summary>
	/// GameObject.Find takes an object name or path, so the argument is a name despite the
	/// parameter's name.
	/// </summary>
	static string Material(string tag) { return GameObject.Find(tag).renderer.material.name; }

	[Fact]
	public void J4_weapon_shop_locks_previews_sells_and_equips()
	{
		Game.Menu();
		MoneyControl.Money = 999;
		Driver.Run(1);
		Assert.Equal("Material_TagWeapon1", Material("TagWeapon1"));
		Assert.Equal("Prefabs/Menus/PopUp/Weapons/Material_TagWeapon2_Lock", Material("TagWeapon2"));
		Driver.Tap(300, 300);
		Assert.False(LoadTag.Buyed_WeaponLevel2);
		Assert.Equal(999, MoneyControl.Money);
		Assert.Equal(1, LevelControl.WeaponLevel);
		Assert.True(GameObject.Find("Locator_Wp/Weapon"));
		Assert.True(GameObject.Find("Locator_Quiver/QuiverNotMoney_Level2"));

		// At 999 the purchase was refused and at 1000 it leaves 0, which pins the level 2 weapon
		// price at exactly 1000.
		MoneyControl.Money = 1000;
		Driver.Run(1);
		Assert.Equal("Prefabs/Menus/PopUp/Weapons/Material_TagWeapon2_Unlock", Material("TagWeapon2"));
		Driver.Tap(300, 300);
		Assert.True(LoadTag.Buyed_WeaponLevel2);
		Assert.Equal(0, MoneyControl.Money);
		Assert.Equal(2, LevelControl.WeaponLevel);
		Assert.Equal("Prefabs/Menus/PopUp/Weapons/Material_TagWeapon2", Material("TagWeapon2"));
		Assert.Equal(1.3f, GameObject.Find("Locator_Wp/Weapon").transform.localScale.x, 3);
		Assert.False(GameObject.Find("Locator_Quiver/QuiverNotMoney_Level2"));
		Assert.True(GameObject.Find("Locator_Quiver/Quiver_Level2"));

		// Level 1 and an owned level are equipped again at no charge.
		Driver.Tap(150, 300);
		Assert.Equal(1, LevelControl.WeaponLevel);
		Driver.Tap(300, 300);
		Assert.Equal(2, LevelControl.WeaponLevel);
		Assert.Equal(0, MoneyControl.Money);
	}

	[Fact]
	public void J5_shield_shop_charges_its_own_price()
	{
		Game.Menu();
		MoneyControl.Money = 1499;
		// Level 2 shield at 1499 is refused, and the money is unchanged.
		Driver.Tap(800, 300);
		Assert.False(LoadTag.Buyed_ShieldLevel2);
		Assert.Equal(1499, MoneyControl.Money);
		Assert.Equal("Prefabs/Menus/PopUp/Shields/Material_TagShield2_Lock", Material("TagShield2"));
		Assert.True(GameObject.Find("Mains/Main"));

		MoneyControl.Money = 4500;
		// Buying level 3 at (950, 300) takes 3000 of the 4500, and the 1500 left is enough to show
		// level 2 as unlocked. Tapping it at (800, 300) then spends that 1500 and leaves 0.
		Driver.Tap(950, 300);
		Assert.True(LoadTag.Buyed_ShieldLevel3);
		Assert.Equal(1500, MoneyControl.Money);
		Assert.Equal(3, LevelControl.ShieldLevel);
		Assert.Equal("Prefabs/Menus/PopUp/Shields/Material_TagShield2_Unlock", Material("TagShield2"));
		Driver.Tap(800, 300);
		Assert.Equal(0, MoneyControl.Money);
		Assert.Equal(2, LevelControl.ShieldLevel);
		Assert.Equal("Prefabs/Menus/PopUp/Shields/Material_TagShield2", Material("TagShield2"));
		Driver.Tap(650, 300);
		Assert.Equal(1, LevelControl.ShieldLevel);
	}

	[Fact]
	public void J6_loading_makes_the_war_of_the_level_after_five_seconds()
	{
		Game.Menu();
		Driver.Tap(512, 600);
		// The loading screen is still up at 4.8 seconds and gone at 5.1, which brackets the switch
		// to the war at about five seconds.
		Driver.Seconds(4.8f);
		Assert.True(GameObject.Find("Loading"));
		Assert.False(GameObject.Find("War"));
		Driver.Seconds(0.3f);
		Assert.False(GameObject.Find("Loading"));
		Assert.True(GameObject.Find("War"));
	}

	[Fact]
	public void J7_endless_chooser_loads_the_tapped_level_with_a_thousand_rounds()
	{
		Game.Menu();
		LevelControl.EndlessMode = true;
		Driver.Tap(512, 600);
		Driver.Run(1);
		Assert.True(Game.Drew("Box (0, 0, 1024, 768) \"\" on Textture/Endless/Endless"));
		// The tapped card shows Endless3 and sets level 2 at once; the war only appears after the
		// further 1.1 seconds.
		Driver.Tap(130, 490);
		Assert.True(Game.Drew("on Textture/Endless/Endless3"));
		Assert.Equal(2, LevelControl.Level);
		Driver.Seconds(1.1f);
		Assert.False(GameObject.Find("Endless"));
		Assert.True(GameObject.Find("War"));
		Assert.Equal(1000, LevelControl.MaxRound);
	}
}
