/*
 * Plays rounds on the Classic level that Levels builds. Each test first recolours tiles by tag
 * with Play.Checker and Play.Paint, so the only same-colour neighbours are the ones the test sets
 * up. It then taps tiles named "column-row" and reads back names, positions, materials, the score
 * text and the console. Timed steps go through Engine.Wait, and a test pins the moment something
 * happens between two waits.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ClassicTests {
	[Fact]
	public void ARoundHighlightsAGroupThenClearsAndScoresIt () {
		// The first tap highlights the tapped tile's group, and a second tap on any tile in it
		// clears the group. Removing 5-0 and 5-1 drops 5-2 two rows down to row 0, where it takes
		// the name 5-0.
		Play.Level("Classic");
		Play.Checker();
		Play.Paint("green", "5-0", "5-1", "6-0");
		Engine.Tap("5-1");
		Assert.Equal(new[] { "5-0", "5-1", "6-0" }, Play.Highlighted());
		GameObject above = Engine.Find("5-2");
		Engine.Tap("6-0");
		Assert.Equal("8", Engine.Find("Board").guiText.text);
		Assert.Equal(8, PlayerPrefs.GetInt("ClassicScore"));
		Assert.Equal("5-0", above.name);
		Assert.Equal(0, above.transform.position.y);
		GameObject[] explosions = Engine.Objects.Where(g => g.name == "Explosion(Clone)").ToArray();
		Assert.Equal(new[] { "5 0", "5 1", "6 0" }, explosions.Select(g => g.transform.position.x + " " + g.transform.position.y).OrderBy(p => p));
		Assert.All(explosions, g => Assert.True(g.audio.isPlaying));
		// The explosions outlive 0.2 seconds and are gone by 0.3.
		Engine.Wait(0.2);
		Assert.Equal(3, Engine.Objects.Count(g => g.name == "Explosion(Clone)"));
		Engine.Wait(0.1);
		Assert.DoesNotContain(Engine.Objects, g => g.name == "Explosion(Clone)");
	}

	[Fact]
	public void ALoneTileIsNotSelectedAndATapOutsideTheGroupDropsTheHighlight () {
		Play.Level("Classic");
		Play.Checker();
		Play.Paint("green", "2-2", "2-3");
		// On the checkered board, 4-4 has no same-colour neighbour, so tapping it highlights
		// nothing.
		Engine.Tap("4-4");
		Assert.NotEqual(Play.White, Engine.Find("4-4").renderer.material.name);
		Engine.Tap("2-2");
		Assert.Equal(Play.White, Engine.Find("2-3").renderer.material.name);
		Engine.Tap("0-0");
		Assert.NotEqual(Play.White, Engine.Find("2-3").renderer.material.name);
		Assert.Equal("", Engine.Find("Board").guiText.text);
		Assert.True(Engine.Find("2-2").activeInHierarchy);
	}

	[Fact]
	public void TheFloodFillStopsAtOtherColoursAndEmptyCells () {
		Play.Level("Classic");
		Play.Checker();
		// 4-5 is yellow, but 4-6 between it and 4-7 stays red, since (4 + 6) % 2 = 0. Clearing 3-8
		// and 3-9 leaves the cell above 3-7 empty, so the fill from 3-7 reaches only 4-7.
		Play.Paint("yellow", "3-7", "4-7", "4-5");
		Play.ClearTopPair();
		Engine.Tap("3-7");
		Assert.Equal(new[] { "3-7", "4-7" }, Play.Highlighted());
	}

	[Fact]
	public void AClearedColumnClosesUpAndTheLeftColumnsRefill () {
		Play.Level("Classic");
		Play.Checker();
		// Clearing all ten tiles of column 3 scores 15. The columns to its left shift right by
		// one, so 2-0 becomes 3-0, 0-0 becomes 1-0, and column 0 gets a new tile.
		Play.Paint("green", Enumerable.Range(0, 10).Select(r => "3-" + r).ToArray());
		GameObject left = Engine.Find("2-0"), corner = Engine.Find("0-0");
		Engine.Tap("3-0");
		Engine.Tap("3-0");
		Assert.Equal("15", Engine.Find("Board").guiText.text);
		Assert.Equal("3-0", left.name);
		Assert.Equal(new Vector3(3, 0, 0), left.transform.position);
		Assert.Equal("1-0", corner.name);
		Assert.NotSame(corner, Engine.Find("0-0"));
		Assert.Contains("sound column", Engine.Console);
		Assert.DoesNotContain(Program.Board(), row => row.Contains('.'));
	}

	[Fact]
	public void APairAtTheTopOfAShorterColumnKeepsTheRoundGoing () {
		Play.Level("Classic");
		Play.Checker();
		// Once 3-8 and 3-9 are cleared, 3-7 is the top of column 3.
		Play.Paint("yellow", "3-7", "4-7");
		Play.ClearTopPair();
		Engine.Wait(3);
		Assert.False(Play.Shown("GameOver"));
	}

	[Fact]
	public void ARoundWithNoPairLeftEndsAtTheSecondCheck () {
		Play.Level("Classic");
		Play.Checker();
		Play.ClearTopPair();
		// Game over comes between 1.7 and 1.9 seconds after the last clear.
		Engine.Wait(1.7);
		Assert.False(Play.Shown("GameOver"));
		Engine.Wait(0.2);
		Assert.All(new[] { "GameOver", "Retry", "Exit", "MoreApps" }, name => Assert.True(Play.Shown(name)));
		Assert.Equal(Color.gray, Engine.Find("Board").guiText.font.material.color);
	}

	[Fact]
	public void RetryAndExitShowAnAdAndLeaveTheRound () {
		Play.Level("Classic");
		Play.Checker();
		Play.ClearTopPair();
		// After Retry the level is Classic again, and the second round starts from a fresh checker
		// pattern.
		Engine.Wait(2);
		Engine.Tap("Retry");
		Assert.Contains("ad shown", Engine.Console);
		Assert.Equal("Classic", Application.loadedLevelName);
		Assert.False(Play.Shown("GameOver"));
		Play.Checker();
		Play.ClearTopPair();
		Engine.Wait(2);
		Engine.Tap("Exit");
		Assert.Equal(2, Engine.Console.Count(l => l == "ad shown"));
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void BackWaitsASecondThenShowsAnAdAndGoesToTheMenu () {
		Play.Level("Classic");
		// The change to the Menu comes between 0.7 and 0.8 seconds after Back.
		Engine.Back();
		Engine.Wait(0.7);
		Assert.Equal("Classic", Application.loadedLevelName);
		Engine.Wait(0.1);
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.Contains("ad shown", Engine.Console);
	}

	[Fact]
	public void PlayHighscoreShowsItsHoverArtAndLoadsTheMenu () {
		Play.Level("Classic");
		// PlayHighscore is in neither level, so its button is built here by hand and placed at
		// (30, 30), away from the other colliders.
		GameObject normal = new GameObject("High"), hover = new GameObject("HighHover");
		normal.transform.position = new Vector3(30, 30, 0);
		normal.AddComponent<BoxCollider>();
		hover.SetActive(false);
		PlayHighscore playHighscore = normal.AddComponent<PlayHighscore>();
		playHighscore.high_normal = normal;
		playHighscore.high_hover = hover;
		Engine.Tap("High");
		Assert.True(hover.activeSelf);
		Engine.Wait(0.2);
		Assert.Equal("Classic", Application.loadedLevelName);
		Engine.Wait(0.1);
		Assert.Equal("Menu", Application.loadedLevelName);
	}
}
