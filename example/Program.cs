using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start: plays the host's part. It loads the Menu and reads `tap NAME`, `back` and `wait SECONDS` lines until the
/// input ends or the game quits, printing the screen after each.
/// </summary>
public static class Program {
	static int seen;

	public static void Main () {
		Levels.Register();
		Engine.Load("Menu");
		Engine.Frame();
		Screen();
		string line;
		while (!Engine.HasQuit && (line = Console.ReadLine()) != null) {
			string[] words = line.Trim().Split(new[] { ' ' }, 2);
			if (words[0] == "tap" && words.Length == 2 && !Engine.Tap(words[1]))
				Console.WriteLine("no active object " + words[1]);
			else if (words[0] == "back")
				Engine.Back();
			else if (words[0] == "wait" && words.Length == 2)
				Engine.Wait(double.Parse(words[1], CultureInfo.InvariantCulture));
			else if (words[0] != "tap") {
				Console.WriteLine("type tap NAME, back or wait SECONDS");
				continue;
			}
			Screen();
		}
	}

	static void Screen () {
		Console.WriteLine("== " + Application.loadedLevelName);
		Console.WriteLine(string.Join(", ", Engine.Objects.Where(g => g.GetComponent<Rigidbody>() == null).Select(Describe)));
		if (Application.loadedLevelName == "Classic")
			foreach (string row in Board())
				Console.WriteLine(row);
		for (; seen < Engine.Console.Count; seen++)
			Console.WriteLine("> " + Engine.Console[seen]);
	}

	static string Describe (GameObject g) {
		return g.name + (g.guiText == null ? "" : " \"" + g.guiText.text + "\"") + (g.audio != null && g.audio.isPlaying ? " (playing)" : "");
	}

	/// <summary>10 rows of 7 cells, top row first: a tile's colour initial, * when highlighted, . when empty.</summary>
	public static string[] Board () {
		char[][] rows = Enumerable.Range(0, 10).Select(r => "......." .ToCharArray()).ToArray();
		foreach (GameObject g in Engine.Objects.Where(g => g.GetComponent<Rigidbody>() != null)) {
			int c = (int)Math.Round(g.transform.position.x), r = (int)Math.Round(g.transform.position.y);
			if (c >= 0 && c < 7 && r >= 0 && r < 10)
				rows[r][c] = g.renderer.material.name == "Materials/whiteMaterial" ? '*' : g.tag[0];
		}
		return rows.Reverse().Select(r => new string(r)).ToArray();
	}
}
