using UnityEngine;

namespace Assets.Scripts {

	/// <summary>
	/// A tile colour: its material, loaded as "Materials/redMaterial" and the like, and its name, which Classic puts in
	/// the tile's tag.
	/// </summary>
	public class MyMaterial : Material {
		private static readonly string[] ColorNames = { "red", "green", "blue", "yellow" };

		public string ColorName { get; private set; }

		private MyMaterial (string colorName) : base(Resources.Load("Materials/" + colorName + "Material") as Material) {
			ColorName = colorName;
		}

		public static MyMaterial GetRandomMaterial () {
			return new MyMaterial(ColorNames[Random.Range(0, ColorNames.Length)]);
		}
	}
}
