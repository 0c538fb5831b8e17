/*
 * Checks game rules by driving scenes through the Game and Engine helpers, seeding PlayerPrefs,
 * stepping frames or waiting, and then asserting on PlayerPrefs values or on lines in Engine.Log.
 * Every test begins with Game.New, so prefs and scene state set by one test must not reach the
 * next.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules the jobs rest on.</summary>
public class RuleTests
{
	/// <summary>
	/// Seeds the level and XP, enters play, places the bike at the given score, forces an accident,
	/// and returns the stored level and XP.
	/// </summary>
	static (int, float) CrashAt (int level, float xp, int score)
	{
		Game.New ();
		PlayerPrefs.SetInt ("level", level);
		PlayerPrefs.SetFloat ("xp", xp);
		Game.ClickAt (307, 222);
		Engine.Frame ();
		Game.Bike.transform.position = new Vector3 (0f, 0f, score + 1.29f);
		Engine.Frame ();
		Game.Manager.Accident ();
		return (PlayerPrefs.GetInt ("level"), PlayerPrefs.GetFloat ("xp"));
	}

	[Fact]
	public void AccidentGivesWholePercentXpAndRaisesTheLevelAt100 ()
	{
		// With level 1 and no XP, a score of 3010 leaves level 1 at 75 XP; with 50 XP, a score of
		// 2000 gives level 2 at 100.
		Assert.Equal ((1, 75f), CrashAt (1, 0f, 3010));
		Assert.Equal ((2, 100f), CrashAt (1, 50f, 2000));
		Assert.Equal ((3, 37f), CrashAt (3, 0f, 3000));
		Assert.Equal ((4, 100f), CrashAt (3, 90f, 1000));
	}

	[Fact]
	public void ContinueCostsRunOneThreeFiveAndShortGemsEndTheRunUncharged ()
	{
		Game.New ();
		Game.Race ();
		PlayerPrefs.SetInt ("gems", 9);
		GameObject offer = GameObject.Find ("ContinueSystem");
		// Starting from 9 gems, paying 1, 3 and 5 leaves 8, 5 and 0; the 7-gem offer finds 0 gems
		// and must leave the count at 0.
		foreach (var (cost, left) in new[] { ("1 Gem", 8), ("3 Gems", 5), ("5 Gems", 0), ("7 Gems", 0) }) {
			offer.SendMessage ("earned", "true");
			Engine.Frame ();
			Game.Press ("Save Me By " + cost);
			Engine.Frame ();
			Assert.Equal (left, PlayerPrefs.GetInt ("gems"));
		}
		Engine.Wait (0.6f);
		Assert.Equal ("level 4 gameOver", Engine.Log [^1]);

		Application.LoadLevel ("gamePlay");
		Engine.Wait (0.1f);
		// Passing "false" instead of "true" must also end the run.
		GameObject.Find ("ContinueSystem").SendMessage ("earned", "false");
		Engine.Wait (0.6f);
		Assert.Equal ("level 4 gameOver", Engine.Log [^1]);
	}

	[Fact]
	public void GemPitchRisesThenStartsAgainAndIsSilentWhenMuted ()
	{
		Game.New ();
		PlayerPrefs.SetInt ("audioLis", 1);
		Game.Race ();
		for (int i = 0; i < 7; i++)
			Game.Manager.sendGem ();
		// The pitch is the fourth space-separated token of each gem sound line.
		Assert.Equal (new[] { "1.1", "1.2", "1.3", "1.4", "1.5", "1", "1.1" }, Engine.Log.Where (l => l.StartsWith ("sound gem")).Select (l => l.Split (' ') [3]));

		PlayerPrefs.DeleteKey ("audioLis");
		Application.LoadLevel ("gamePlay");
		Engine.Wait (0.1f);
		int sounds = Engine.Log.Count;
		Game.Manager.sendGem ();
		Assert.Equal (sounds, Engine.Log.Count);
	}

	[Fact]
	public void RackWrapsFromFirstToLastGoingBack ()
	{
		Game.New ();
		Game.Bikes ();
		Transform rack = GameObject.Find ("Players").transform;
		// Each "prev" press from the first bike moves the rack to these x positions in turn, and
		// the 1.1-second wait lets each move finish.
		foreach (float x in new[] { -26f, -13f, 0f }) {
			Game.Press ("prev");
			Engine.Wait (1.1f);
			Assert.Equal (x, rack.position.x);
		}
	}
}
