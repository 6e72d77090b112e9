using UnityEngine;

namespace Assets.Scripts {

	/// <summary>
	/// A tile of the Classic board: its GameObject and the material it was dealt, which Classic puts back after a
	/// highlight.
	/// </summary>
	public class Bubble {
		public GameObject GameObject { get; private set; }
		public MyMaterial OriginalBubbleMaterial { get; private set; }

		public Bubble (GameObject gameObject, MyMaterial material) {
			GameObject = gameObject;
			OriginalBubbleMaterial = material;
		}
	}
}
