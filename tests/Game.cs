using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from an empty scene, and from the scripts' statics as they are at load.
static class Game
{
	static readonly Dictionary<FieldInfo, object> initial = new Dictionary<FieldInfo, object>();

	public static void Reset()
	{
		Driver.Reset();
		if (initial.Count == 0)
			foreach (Type t in typeof(GetHit).Assembly.GetTypes())
				foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
					if (!f.IsLiteral && !f.IsInitOnly) initial[f] = f.GetValue(null);
		foreach (KeyValuePair<FieldInfo, object> v in initial) v.Key.SetValue(null, v.Value);
	}

	// The start as the example runs it, played through the splash and the instructions to the menu.
	public static void Menu()
	{
		Start.Build();
		Driver.Seconds(4.1f);
		Driver.Tap(900, 100);
		Driver.Tap(900, 100);
		Driver.Run(1);
	}

	// From the menu through the loading screen into the war of the level, the rounds before the
	// first to be played counted as done.
	public static void War(int level, int roundsDone = 0)
	{
		Menu();
		LevelControl.Level = level;
		CreateEnemy.Round = roundsDone;
		Driver.Tap(512, 600);
		Driver.Seconds(5.1f);
	}

	// Holds the fire button for the given seconds, then lets go.
	public static void Shoot(float hold)
	{
		Driver.Press(900, 230);
		Driver.Seconds(hold);
		Driver.Release();
	}

	public static bool Drew(string text) { return Driver.Drawn().Exists(s => s.Contains(text)); }

	// A script on a new object, its fields set as a designer would before it wakes.
	public static T Make<T>(string name, Action<T> set = null) where T : Component
	{
		GameObject g = new GameObject(name);
		g.SetActiveRecursively(false);
		T c = g.AddComponent<T>();
		if (set != null) set(c);
		g.SetActiveRecursively(true);
		return c;
	}
}
