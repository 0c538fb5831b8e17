// The host example's scenes: what each level of the game holds, with the names the scripts look
// up and the inspector's values. Unity's scene files are not rebuilt; art is a named placeholder.
using UnityEngine;

public static class Levels
{
	/// <summary>Registers the levels in build order.</summary>
	public static void Register ()
	{
		// Each level's index is its order here: mainMenu 0, playerSelect 1, gamePlay 2, credits 3,
		// gameOver 4. The tests expect these in the log (for example "level 4 gameOver"), and
		// Application.LoadLevel by name finds the index by searching this list.
		Engine.AddLevel ("mainMenu", MainMenu);
		Engine.AddLevel ("playerSelect", PlayerSelect);
		Engine.AddLevel ("gamePlay", GamePlay);
		// Credits and gameOver build nothing, so loading either one leaves an empty scene.
		Engine.AddLevel ("credits", () => { });
		Engine.AddLevel ("gameOver", () => { });
	}

	static GUIStyle Style (string name) => new GUIStyle { name = name };

	static void AudioPlayer ()
	{
		GameObject audio = new GameObject ("AudioPlayer");
		audio.AddComponent<AudioSource> ();
		// playSound picks a clip by name and plays it through base.audio, so the AudioSource has
		// to be added first. The only clip is "button", so any other name plays nothing.
		audio.AddComponent<AudioPlayer> ().clips = new[] { new AudioClip { name = "button" } };
	}

	static void MainMenu ()
	{
		new GameObject ("background").AddComponent<GUITexture> ();
		AudioPlayer ();
		mainMenu menu = new GameObject ("menu").AddComponent<mainMenu> ();
		menu.info = new Texture { name = "info" };
		menu.pleaseWait = Style ("pleaseWait");
	}

	static void PlayerSelect ()
	{
		// An empty object that the tests find by name, so they can read its x position as the bike
		// rack slides.
		new GameObject ("Players");
		AudioPlayer ();
		playerSelect select = new GameObject ("playerSelect").AddComponent<playerSelect> ();
		select.isButtons = true;
		select.selectStyle = Style ("select");
		select.prevStyle = Style ("prev");
		select.nextStyle = Style ("next");
		select.windowStyle = Style ("window");
		select.headingStyle = Style ("heading");
		select.coinsStyle = Style ("gems");
		select.earningStyle = Style ("earning");
		select.lockTexture = new Texture2D { name = "lock" };
	}

	static CountingGUI Counter (string name, float x)
	{
		CountingGUI counter = new GameObject (name).AddComponent<CountingGUI> ();
		// The counters sit at x 10, 340 and 670 on a 120-wide row at y 10. Each style is named
		// after its counter, so Game.Hud("score") finds the label by its style.
		counter.position = new Rect (x, 10f, 120f, 40f);
		counter.style = Style (name);
		return counter;
	}

	static Texture[] Textures (string part)
	{
		// The texture at index i is named part + i, giving body0 to body3 and bike0 to bike3. A
		// test with playerNum 3 expects body3.
		Texture[] textures = new Texture[4];
		for (int i = 0; i < textures.Length; i++)
			textures [i] = new Texture { name = part + i };
		return textures;
	}

	static GameObject Prefab (string name, string tag, float width)
	{
		GameObject prefab = Engine.Prefab (name);
		prefab.tag = tag;
		// Player.OnTriggerEnter counts a "gem" tag as a pickup and any other tag as a crash. The
		// obstacle stays "Untagged" and is 3 wide against the gem's 1.
		prefab.AddComponent<Collider> ().size = new Vector3 (width, 1f, 1f);
		return prefab;
	}

	static void GamePlay ()
	{
		GameObject fader = new GameObject ("fader");
		fader.AddComponent<GUITexture> ();
		// Player.Start finds the manager by the name "A_Manager", so this name must not change.
		GM gm = new GameObject ("A_Manager").AddComponent<GM> ();
		gm.fader = fader;
		gm.gemsSound = new AudioClip { name = "gem" };
		gm.resume = Style ("resume");
		gm.restart = Style ("restart");
		gm.mainMenu = Style ("mainMenu");
		gm.gemsGUI = Counter ("gems", 10f);
		gm.scoreGUI = Counter ("score", 340f);
		gm.coinsGUI = Counter ("coins", 670f);

		// The tests find the bike by "car 1". It starts at z 1.29, and the score is measured from
		// there.
		GameObject bike = new GameObject ("car 1") { tag = "Player" };
		bike.transform.position = new Vector3 (0f, 0f, 1.29f);
		bike.AddComponent<AudioSource> ();
		bike.AddComponent<Collider> ().size = new Vector3 (1f, 1f, 2f);
		bike.AddComponent<Player> ();
		playerSwitcher skin = bike.AddComponent<playerSwitcher> ();
		skin.bodyMaterial = new Material { name = "body" };
		skin.bikeMaterial = new Material { name = "bike" };
		skin.bodyTextures = Textures ("body");
		skin.bikeTextures = Textures ("bike");

		ContinueSystem offer = new GameObject ("ContinueSystem").AddComponent<ContinueSystem> ();
		offer.cheat = true;
		offer.background = Style ("background");
		offer.progressEmpty = Style ("progressEmpty");
		offer.progressFull = Style ("progressFull");
		offer.saveMeButton = Style ("saveMe");

		spawner spawn = new GameObject ("spawner").AddComponent<spawner> ();
		// The tests take objects[1] as the gem, so keep this order.
		spawn.objects = new[] { Prefab ("obstacle", "Untagged", 3f), Prefab ("gem", "gem", 1f) };
		spawn.waitTime = 1f;
		spawn.xMinusPosition = -1f;
		spawn.xPlusPosition = 1f;

		GameObject hint = new GameObject ("missileNoty");
		// The hint starts hidden. A test expects it to appear just after the countdown.
		hint.AddComponent<GUITexture> ().enabled = false;
		hint.AddComponent<missileNoty> ();

		new GameObject ("countdown").AddComponent<oneTwoThree> ().style = Style ("countdown");
	}
}
