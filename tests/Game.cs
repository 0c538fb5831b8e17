using UnityEngine;
using Xunit;

// The engine stand-in's state is static, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Runs the game as the host example does.</summary>
static class Game
{
	static Game () => Levels.Register ();

	/// <summary>Starts at level 0 on a fresh save.</summary>
	public static void New ()
	{
		PlayerPrefs.DeleteAll ();
		Engine.Start ();
	}
}
