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
}
