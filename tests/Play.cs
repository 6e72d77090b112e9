using System.Linq;
using UnityEngine;

/// <summary>Plays the example's levels on fresh engine state, as the example joins them.</summary>
static class Play {
	public const string White = "Materials/whiteMaterial";

	public static void Level (string name) {
		Engine.Reset();
		Levels.Register();
		Load(name);
	}

	public static void Load (string name) {
		Engine.Load(name);
		Engine.Frame();
	}

	public static bool Shown (string name) { return Engine.Find(name).activeInHierarchy; }

	/// <summary>The names of the tiles in Classic's highlight material, in order.</summary>
	public static string[] Highlighted () {
		return Engine.Objects.Where(g => g.renderer != null && g.renderer.material.name == White).Select(g => g.name).OrderBy(n => n).ToArray();
	}

	/// <summary>Colours the Classic board so that no two neighbours match.</summary>
	public static void Checker () {
		for (int c = 0; c < 7; c++)
			for (int r = 0; r < 10; r++)
				Engine.Find(c + "-" + r).tag = (c + r) % 2 == 0 ? "red" : "blue";
	}

	public static void Paint (string colour, params string[] cells) {
		foreach (string cell in cells)
			Engine.Find(cell).tag = colour;
	}

	/// <summary>Clears the one pair of a checkered board, which leaves no pair.</summary>
	public static void ClearTopPair () {
		Paint("green", "3-8", "3-9");
		Engine.Tap("3-8");
		Engine.Tap("3-8");
	}
}
