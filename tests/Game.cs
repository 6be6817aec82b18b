using System;
using System.Reflection;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from an empty scene, and from the scripts' statics as they are at load.
static class Game
{
	public static void Reset()
	{
		Driver.Reset();
		foreach (Type t in typeof(GetHit).Assembly.GetTypes())
		{
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
			if (t.TypeInitializer != null) t.TypeInitializer.Invoke(null, null);
		}
	}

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
