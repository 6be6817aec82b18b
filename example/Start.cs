using System;
using UnityEngine;

// The host's part: the first scene, and the prefabs that the scripts load by path, each with the
// components, children, names and field values that the scripts look up. Art is left blank.
public static class Start
{
	public static void Build()
	{
		Driver.Reset();
		GameObject camera = new GameObject("MenuCamera");
		camera.AddComponent<Camera>();
		camera.tag = "MainCamera";
		GameObject levelControl = new GameObject("LevelControl");
		levelControl.AddComponent<LevelControl>();
		levelControl.AddComponent<MoneyControl>();
		new GameObject("FlashScreen").AddComponent<SceneControl>();
		Menus();
		Battle();
	}

	// A point in front of the menu camera, 100 away, that shows at the screen point (x, y).
	static Vector3 At(float x, float y)
	{
		float k = 100 * Mathf.Sqrt(1 / 3f) / (Screen.height / 2f);
		return new Vector3((x - Screen.width / 2f) * k, (y - Screen.height / 2f) * k, 100);
	}

	static GameObject Prefab(string path, params Type[] components)
	{
		GameObject g = Driver.Prefab(path);
		foreach (Type t in components) g.AddComponent(t);
		return g;
	}

	static GameObject Child(GameObject parent, string name, Vector3 position, params Type[] components)
	{
		GameObject g = new GameObject(name);
		g.transform.parent = parent.transform;
		g.transform.localPosition = position;
		foreach (Type t in components) g.AddComponent(t);
		return g;
	}

	static GameObject Box(GameObject g, float x, float y, float z)
	{
		g.AddComponent<BoxCollider>().size = new Vector3(x, y, z);
		return g;
	}

	static void Menus()
	{
		Prefab("Prefabs/Intruction", typeof(IntructionControl), typeof(AudioSource));
		Box(Child(Prefab("Prefabs/Intruction1"), "Next", At(900, 100)), 10, 10, 1);
		GameObject page2 = Prefab("Prefabs/Intruction2");
		Box(Child(page2, "Next", At(900, 100)), 10, 10, 1);
		Box(Child(page2, "Back", At(124, 100)), 10, 10, 1);

		GameObject menu = Prefab("Prefabs/Menus/Menu", typeof(MenuControl), typeof(AudioSource));
		menu.AddComponent<LoadTag>().str = "Weapon";
		menu.AddComponent<LoadTag>().str = "Shield";
		Box(Child(menu, "MissionTag", At(512, 600)), 10, 10, 1);
		GameObject support = Box(Child(menu, "SupportTag", At(512, 480)), 10, 10, 1);
		Child(support, "SupportPanel", new Vector3(0, 0, 5), typeof(Renderer)).renderer.enabled = false;
		GameObject weapons = Child(menu, "Weapons", Vector3.zero), shields = Child(menu, "Shields", Vector3.zero);
		for (int i = 1; i <= 3; i++)
		{
			Child(weapons, "Tag" + i, At(150 * i, 300));
			Child(shields, "Tag" + i, At(500 + 150 * i, 300));
			Tag<TagWeaponControl>("Weapon", i, 1000 * (i - 1));
			Tag<TagShieldControl>("Shield", i, 1500 * (i - 1));
		}
		Child(menu, "Locator_Wp", At(300, 150), typeof(LoadWeaponMenu));
		Child(menu, "Locator_Quiver", At(450, 150), typeof(LoadQuiverMenu));
		Child(menu, "Mains", At(800, 150), typeof(LoadMainMenu));

		Prefab("Prefabs/Loading", typeof(LoadingControl), typeof(GUITexture));
		Prefab("Prefabs/Endless", typeof(EndlessControl));
	}

	// A shop tag: its level, its price, the material set in the scene, and a box to tap.
	static void Tag<T>(string kind, int level, int price) where T : Component
	{
		GameObject tag = Box(Prefab("Prefabs/Menus/PopUp/" + kind + "s/Tag" + kind + level, typeof(T), typeof(Renderer), typeof(AudioSource)), 10, 10, 1);
		T control = tag.GetComponent<T>();
		typeof(T).GetField("MyLevel").SetValue(control, level);
		typeof(T).GetField("MyMoney").SetValue(control, price);
		tag.renderer.material.name = "Material_Tag" + kind + level;
	}

	// Waypoints of level 1: spearmen and swordsmen come from the east and turn left at Point1 and
	// Point1_; of level 2: from the west, turning right at Point1. Each path ends at the castle
	// exits Point9 and Point90 to Point93, in the line of fire that runs from Arrow_Fires along z.
	static readonly string[] Level1Points = {
		"Point0 400 0 600", "Point1 0 0 600", "Point2 0 -10 300", "Point3 0 -5 420", "Point3_1 60 -4 400",
		"Point4H 0 -5 380", "Point4 -25 -5 380", "Point4_1 -80 -4 390", "Point1_ 0 0 650", "Point2_ 0 -10 350" };
	static readonly string[] Level2Points = {
		"Point0 -400 0 600", "Point1 0 0 600", "Point2 0 -10 300", "Point2R 4 -7 440", "Point2F 0 -7 390",
		"Point3 0 -8 360", "Point3R 25 -8 360", "Point3L -25 -8 360", "Point3_1 80 -6 380", "Point3_2 -80 -6 380",
		"Point4 60 -8 300", "Point4_1 60 -8 250", "Point4_2 -60 -8 250", "Point4_1_2 100 -6 270", "Point4_2_2 -100 -6 270",
		"Point5 0 -8 320", "Point5_1 -60 -6 330", "Point5H 0 -8 330" };

	static void Battle()
	{
		War(1, Level1Points);
		War(2, Level2Points);
		BossLevel();
		for (int level = 1; level <= 3; level++)
		{
			Box(Prefab("Prefabs/War/Mains/Main" + level, typeof(FireControl), typeof(GetHit), typeof(Animation), typeof(AudioSource)), 10, 10, 10);
			Prefab("Prefabs/War/Weapons/WeaponLevel" + level, typeof(Animation));
			GameObject reload = Prefab("Prefabs/Arrow_ReloadLevel" + level, typeof(ArrowReloadControl), typeof(Renderer));
			if (level == 3)
			{
				reload.AddComponent<ArrowThunderReloadControl>();
				reload.AddComponent<AudioSource>();
				for (int i = 1; i <= 2; i++) Child(reload, "Thunder" + i, Vector3.zero, typeof(Renderer)).renderer.enabled = false;
			}
		}
		Box(Prefab("Prefabs/Arrow_Fire", typeof(ArrowControl)), 2, 2, 30).tag = "Player";
		foreach (string kind in new[] { "Spear", "Archer", "Sword" })
			for (int level = 1; level <= 2; level++)
			{
				// Swords and archers are made at 2.5 times their size.
				float size = kind == "Spear" ? 1 : 0.4f;
				GameObject enemy = Box(Prefab("Prefabs/" + kind + "Level" + level, typeof(EnemyGetHit), typeof(Animation), typeof(AudioSource)), 40 * size, 60 * size, 40 * size);
				enemy.GetComponent<EnemyGetHit>().Blood = level + (kind == "Sword" ? 2 : 1);
				if (kind != "Archer") enemy.AddComponent(Type.GetType(kind + "Move" + (level == 1 ? "Level1" : "") + ", Assembly-CSharp"));
			}
		foreach (string item in new[] { "ItemBlood", "ItemMoney" })
			Box(Prefab("Prefabs/" + item, typeof(ItemControl), typeof(Renderer), typeof(AudioSource)), 20, 20, 20);
		Prefab("Prefabs/Money", typeof(MoneyMove), typeof(GUIText));
		Prefab("Prefabs/RoundPanel", typeof(RoundControl), typeof(GUIText)).GetComponent<RoundControl>().speed = 1000;
		Prefab("Prefabs/War/Score", typeof(ScoreControl));
	}

	// The war of a level: the player's place, facing (degrees from +z towards +x), camera and aim,
	// the holders that the scripts fill, and the death and blood screens. Levels 1 and 2 add the
	// waypoints and the enemies' holders.
	static GameObject War(int level, Vector3 player, float pitch, float yaw)
	{
		GameObject war = Prefab("Prefabs/War/WarLevel" + level, level < 3 ? new[] { typeof(CreateEnemy) } : new Type[0]);
		Child(war, "Levels", Vector3.zero, typeof(LoadLevel));
		Quaternion turn = Quaternion.Euler(0, yaw, 0);
		GameObject[] facing = {
			Child(war, "Mains", player, typeof(LoadMain)),
			Child(war, "WeaponPlace", player + turn * new Vector3(0, 0, 20), typeof(LoadWeapon)),
			Child(war, "Arrow_Reloads", player + turn * new Vector3(0, 0, 25)),
			Child(war, "CameraPlace", player + turn * new Vector3(0, 0, 30)),
			Child(war, "Camera2", player + turn * new Vector3(0, 50, -80), typeof(Camera)) };
		facing[4].camera.enabled = false;
		GameObject camera = Child(facing[3], "Main Camera", Vector3.zero, typeof(Camera), typeof(Shocking2));
		camera.GetComponent<Shocking2>().centerRotate = camera.transform;
		Child(camera, "Arrow_Fires", new Vector3(0, 0, 10)).transform.localEulerAngles = new Vector3(-pitch, 0, 0);
		foreach (GameObject g in facing) g.transform.localRotation = turn;
		Child(war, "RoundPanels", Vector3.zero);
		Child(war, "Dead", Vector3.zero, typeof(DeadControl), typeof(GUITexture));
		GameObject blood = Child(war, "Blood", Vector3.zero, typeof(GUITexture), typeof(TurnOffGuiTextture));
		blood.guiTexture.enabled = false;
		blood.GetComponent<TurnOffGuiTextture>().TimeToTurnOff = 0.3f;
		return war;
	}

	static void War(int level, string[] points)
	{
		GameObject war = War(level, new Vector3(0, 10, -40), 0, 0);
		GameObject enemies = Child(war, "Enemies", Vector3.zero);
		Vector3 start = Vector3.zero;
		foreach (string point in points)
		{
			string[] p = point.Split(' ');
			Vector3 at = new Vector3(float.Parse(p[1]), float.Parse(p[2]), float.Parse(p[3]));
			Child(war, p[0], at);
			if (p[0] == "Point0") start = at;
		}
		for (int i = 0; i < 4; i++) Child(war, "Point9" + i, new Vector3(0, -10, 100 + 10 * i));
		Child(war, "Point9", new Vector3(0, -10, 100));
		Child(enemies, "Spears", start);
		Child(enemies, "Swords", start);
		Child(enemies, "Archers", new Vector3(0, -5, 520));
		foreach (string holder in new[] { "Moneys", "Scores" }) Child(war, holder, Vector3.zero);
	}

	// The boss level: after circling Orbit for its first moves, the boss keeps to a box of local
	// x 660-910, y 240-316, z 300-500 (BlackFlyControl). The player faces +x, the aim raised
	// 3 degrees to cross the box's middle near the boss's height. Orbit lies by the player, 400
	// short of the middle: the boss circles the player across the aim, swinging between SpeedDown
	// and SpeedUp and firing between CanFireLeft and NoFireRight.
	static void BossLevel()
	{
		Vector3 player = new Vector3(400, 260, 400), middle = new Vector3(785, 278, 400), orbit = middle - new Vector3(400, 0, 0);
		GameObject war = War(3, player, 3, 90);
		Child(war, "Myself", player);
		Child(war, "BossBlood", middle + new Vector3(0, 150, 0), typeof(Renderer));
		GameObject boss = Box(Child(war, "BlackFly", Around(orbit, -25), typeof(BlackFlyControl), typeof(LazerManFire), typeof(BossBloodControl), typeof(Animation), typeof(AudioSource)), 120, 120, 120);
		boss.GetComponent<BlackFlyControl>().Target = Child(war, "Orbit", orbit).transform;
		boss.GetComponent<LazerManFire>().RanToFire = 95;
		Child(Child(boss, "FlyGun", new Vector3(0, -80, 0)), "LazerPlace", Vector3.zero).transform.localEulerAngles = new Vector3(0, 180, 0);
		string[] zones = { "SpeedDown -45", "NoFireRight -38", "CanFireLeft -8", "SpeedUp 20" };
		foreach (string zone in zones)
		{
			string[] z = zone.Split(' ');
			Box(Child(war, z[0], Around(orbit, float.Parse(z[1]))), 20, 20, 20);
		}
		GameObject scale = Prefab("Prefabs/LazerBoomScale", typeof(LazerBoomScaleControl), typeof(ParticleEmitter));
		scale.GetComponent<LazerBoomScaleControl>().ScaleTo = 5;
		Box(Prefab("Prefabs/LazerBoomMove", typeof(LazerBoomMove), typeof(ParticleEmitter)), 10, 10, 10);
	}

	// A point on the boss's circle, the angle in degrees from the aim (+x) towards -z.
	static Vector3 Around(Vector3 orbit, float angle)
	{
		return orbit + Quaternion.Euler(0, 90 + angle, 0) * new Vector3(0, 0, 400);
	}
}
