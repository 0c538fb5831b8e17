using UnityEngine;
using Xunit;

public class JobTests
{
	[Fact]
	public void FirstRunWritesDefaultsAndLeavesASaveAlone ()
	{
		Game.New ();
		Assert.Equal ("level 0 mainMenu", Engine.Log [0]);
		Assert.Equal (new[] { "bike2", "bike3", "coins", "gems", "hScore", "level", "playerNum", "score", "xp" }, Engine.Prefs.Keys);
		Assert.Equal (new object[] { "lock", "lock", 5, 0, 0, 1, 1, 0, 0f }, Engine.Prefs.Values);

		PlayerPrefs.DeleteKey ("coins");
		Time.timeScale = 0.5f;
		Application.LoadLevel (0);
		Engine.Frame ();
		Engine.Frame ();
		Assert.False (PlayerPrefs.HasKey ("coins"));
		Assert.Equal (1f, Time.timeScale);
	}
}
