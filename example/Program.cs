using System;
using System.Globalization;
using UnityEngine;

// Builds the first scene and the prefabs, then runs the commands typed on standard input.
static class Program
{
	static void Main()
	{
		Start.Build();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0 || w[0].StartsWith("#")) continue;
			switch (w[0])
			{
				case "wait": Driver.Seconds(Number(w[1])); break;
				case "tap": Driver.Tap(Number(w[1]), Number(w[2])); break;
				case "press": Driver.Press(Number(w[1]), Number(w[2])); break;
				case "release": Driver.Release(); break;
				case "turn": Driver.Turn((iPhoneOrientation)Enum.Parse(typeof(iPhoneOrientation), w[1], true)); break;
				case "screen": foreach (string s in Driver.Drawn()) Console.WriteLine(s); break;
				case "ls": foreach (string s in Driver.Tree()) Console.WriteLine(s); break;
				default: Console.WriteLine("commands: wait S, tap X Y, press X Y, release, turn ORIENTATION, screen, ls, # comment"); break;
			}
		}
	}

	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }
}
