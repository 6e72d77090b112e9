using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in keeps its state in statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class BuildTests {
	[Fact]
	public void ClassicFillsTheBoardWithTilesNamedByTheirCells () {
		Engine.Reset();
		Engine.AddLevel("Classic", () => {
			GameObject tile = Engine.Prefab("Tile");
			tile.AddComponent<Renderer>();
			GameObject board = new GameObject("Board");
			board.AddComponent<GUIText>();
			board.AddComponent<Classic>().BubbleParameter = tile;
		});
		Engine.Load("Classic");
		Engine.Frame();
		Assert.Equal(70, Engine.Objects.Count(g => g.renderer != null));
		for (int c = 0; c < 7; c++)
			for (int r = 0; r < 10; r++)
				Assert.Equal(new Vector3(c, r, 0), Engine.Find(c + "-" + r).transform.position);
	}
}
