using UnityEngine;
using Xunit;

// The engine stand-in's state is static, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Plays the game as the host example does, through the stand-in's input.</summary>
static class Game
{
	static Game () => Levels.Register ();

	public static GameObject Bike => GameObject.Find ("car 1");

	public static GM Manager => GameObject.Find ("A_Manager").GetComponent<GM> ();

	/// <summary>Starts at level 0 on a fresh save.</summary>
	public static void New ()
	{
		PlayerPrefs.DeleteAll ();
		Engine.Start ();
	}

	public static void ClickAt (float x, float y)
	{
		Engine.Click (x, y);
		Engine.Frame ();
	}

	/// <summary>Clicks the last button the frame drew with that text or style.</summary>
	public static void Press (string label)
	{
		Drawing button = Engine.Drawn.FindLast (d => d.kind == "Button" && (d.text == label || d.style == label));
		Assert.NotNull (button);
		ClickAt (button.rect.x + button.rect.width / 2, button.rect.y + button.rect.height / 2);
	}

	public static void Key (KeyCode key)
	{
		Engine.Release (key);
		Engine.Frame ();
	}

	public static bool Shows (string label) => Engine.Drawn.Exists (d => d.text == label || d.style == label);

	public static string Hud (string counter) => Engine.Drawn.Find (d => d.style == counter).text;

	/// <summary>From the menu into the bike rack.</summary>
	public static void Bikes ()
	{
		ClickAt (272, 361);
		Engine.Frame ();
	}

	/// <summary>From the menu into a race, to the end of the countdown.</summary>
	public static void Race ()
	{
		ClickAt (307, 222);
		Engine.Wait (3.1f);
	}

	public static void RideUntilCrash ()
	{
		for (int i = 0; i < 1000 && !GM.dead; i++)
			Engine.Frame ();
		Assert.True (GM.dead);
	}
}
