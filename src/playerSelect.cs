/*
 * Runs the bike selection screen. A "Players" object is slid by iTween to pos1, pos2 or pos3 as
 * prev/next cycle current through 1..3. A locked bike (saved "lock" in bike2/bike3) turns Select
 * into Unlock and opens a window that spends gems to unlock it, or loads gamePlay when gems fall
 * short. Picking an unlocked bike saves playerNum and returns to scene 0. CurrencyEarned adds a
 * reported gem amount and clears the isEarning overlay.
 */
using UnityEngine;

public class playerSelect : MonoBehaviour
{
	public float x;

	public float y;

	public float w;

	public float h;

	public bool isButtons;

	public GUIStyle selectStyle;

	public GUIStyle prevStyle;

	public GUIStyle nextStyle;

	public GUIStyle windowStyle;

	public GUIStyle headingStyle;

	public GUIStyle coinsStyle;

	public GUIStyle earningStyle;

	public Texture2D lockTexture;

	public Texture2D serverImg;

	private int gems;

	private AudioPlayer sound;

	/// <summary>
	/// x targets for bikes 1, 2 and 3; Players moves 13 units left per step (0, -13, -26).
	/// </summary>
	private float pos1;

	private float pos2 = -13f;

	private float pos3 = -26f;

	private int current = 1;

	private GameObject players;

	private string selectBtn = "Select";

	private string heading = string.Empty;

	private string unlockButton = "Unlock";

	/// <summary>
	/// Cost of the shown bike: 5 for bike 2, 10 for bike 3, reassigned on every draw.
	/// </summary>
	private int neededGems = 5;

	/// <summary>
	/// bike2 and bike3 mirror the saved keys of the same names; both hold "lock" or "unlock".
	/// </summary>
	private string bike2;

	private string bike3;

	private Vector3 playersPos;

	/// <summary>
	/// True while the shown bike is locked; the Select button then opens the unlock window instead
	/// of choosing.
	/// </summary>
	private bool showLock;

	private bool showNoty;

	/// <summary>
	/// While true, OnGUI draws only the full-screen wait box.
	/// </summary>
	private bool isEarning;

	/// <summary>
	/// 400x200 window centered horizontally with its top 200 above screen center; on 1280x720 it
	/// sits at (440, 160).
	/// </summary>
	private Rect windowRect = new Rect (Screen.width / 2 - 200, Screen.height / 2 - 200, 400f, 200f);

	private void Start ()
	{
		this.current = 1;
		this.gems = PlayerPrefs.GetInt ("gems");
		// A missing bike2 key writes "lock" for both bikes, so bike2 and bike3 always hold a saved
		// value afterwards.
		if (PlayerPrefs.HasKey ("bike2")) {
			this.bike2 = PlayerPrefs.GetString ("bike2");
			this.bike3 = PlayerPrefs.GetString ("bike3");
		} else {
			PlayerPrefs.SetString ("bike2", "lock");
			PlayerPrefs.SetString ("bike3", "lock");
			this.bike2 = PlayerPrefs.GetString ("bike2");
			this.bike3 = PlayerPrefs.GetString ("bike3");
		}
		this.players = GameObject.Find ("Players");
		// sound can stay null; every playSound call below checks it first.
		if (GameObject.Find ("AudioPlayer") != null) {
			this.sound = GameObject.Find ("AudioPlayer").GetComponent<AudioPlayer> ();
		}
	}

	public void CurrencyEarned (string message)
	{
		this.isEarning = false;
		// int.Parse throws on a non-numeric message, after isEarning is already cleared but before
		// gems changes.
		PlayerPrefs.SetInt ("gems", PlayerPrefs.GetInt ("gems") + int.Parse (message));
		this.gems = PlayerPrefs.GetInt ("gems");
	}

	private void Update ()
	{
	}

	private void OnGUI ()
	{
		float screenWidth = Screen.width;
		float screenHeight = Screen.height;
		if (Input.GetKeyUp (KeyCode.Escape)) {
			Application.LoadLevel (0);
		}
		if (!this.isEarning) {
			if (this.isButtons) {
				if (GUI.Button (new Rect (10f, Screen.height / 2 - 35, 100f, 70f), string.Empty, this.prevStyle)) {
					this.movePlayer (this.current, true);
				}
				if (GUI.Button (new Rect (Screen.width - 110, Screen.height / 2 - 35, 100f, 70f), string.Empty, this.nextStyle)) {
					this.movePlayer (this.current, false);
				}
			}
			GUI.Box (new Rect (10f, screenHeight - 50f, 150f, 40f), "Gems: " + PlayerPrefs.GetInt ("gems").ToString (), this.coinsStyle);
			if (GUI.Button (new Rect (Screen.width / 2 - 100, Screen.height - 100, 200f, 50f), this.selectBtn, this.selectStyle)) {
				if (this.showLock) {
					this.showNoty = true;
				} else {
					// current is only ever 1, 2 or 3, so playerNum is saved equal to current.
					if (this.current == 1) {
						PlayerPrefs.SetInt ("playerNum", 1);
					} else if (this.current == 2) {
						PlayerPrefs.SetInt ("playerNum", 2);
					} else if (this.current == 3) {
						PlayerPrefs.SetInt ("playerNum", 3);
					}
					Application.LoadLevel (0);
				}
				if (this.sound) {
					this.sound.playSound ("button");
				}
			}
			// Bike 1 is never locked; when the view returns to it, this branch clears showLock on
			// the next draw.
			if (this.showLock) {
				if (this.current == 2) {
					this.neededGems = 5;
				} else if (this.current == 3) {
					this.neededGems = 10;
				} else if (this.current == 1) {
					this.showLock = false;
				}
				this.selectBtn = "Unlock";
				GUI.DrawTexture (new Rect (screenWidth / 4.15f, screenHeight / 5.17f, screenWidth / 1.93f, screenHeight / 2.59f), this.lockTexture);
				GUI.Box (new Rect (Screen.width / 2 - 150, Screen.height / 2 + 60, 300f, 35f), "Unlock For " + this.neededGems.ToString () + " Coins");
			} else {
				this.selectBtn = "Select";
			}
			if (this.showNoty) {
				// GUI.Window returns the window rect, which is stored back into windowRect.
				this.windowRect = GUI.Window (0, this.windowRect, new GUI.WindowFunction (this.dataWindow), string.Empty, this.windowStyle);
			}
		}
		if (this.isEarning) {
			GUI.Box (new Rect (0f, 0f, screenWidth, screenHeight), "Please Wait \nFetching Data", this.earningStyle);
		}
	}

	/// <summary>
	/// Next cycles 1→2→3→1, prev cycles 1→3→2→1. Moving to bike 1 leaves showLock unchanged; OnGUI
	/// clears it on the next draw.
	/// </summary>
	private void movePlayer (int cr, bool pre)
	{
		this.showNoty = false;
		if (cr == 1) {
			if (pre) {
				this.current = 3;
				this.playersPos = this.players.transform.position;
				this.playersPos.x = this.pos3;
				iTween.MoveTo (this.players, this.playersPos, 1f);
				if (this.bike3 == "lock") {
					this.showLock = true;
				} else {
					this.showLock = false;
				}
			} else {
				this.current = 2;
				this.playersPos = this.players.transform.position;
				this.playersPos.x = this.pos2;
				iTween.MoveTo (this.players, this.playersPos, 1f);
				if (this.bike2 == "lock") {
					this.showLock = true;
				} else {
					this.showLock = false;
				}
			}
		} else if (cr == 2) {
			if (pre) {
				this.current = 1;
				this.playersPos = this.players.transform.position;
				this.playersPos.x = this.pos1;
				iTween.MoveTo (this.players, this.playersPos, 1f);
			} else {
				this.current = 3;
				this.playersPos = this.players.transform.position;
				this.playersPos.x = this.pos3;
				iTween.MoveTo (this.players, this.playersPos, 1f);
				if (this.bike3 == "lock") {
					this.showLock = true;
				} else {
					this.showLock = false;
				}
			}
		} else if (cr == 3) {
			if (pre) {
				this.current = 2;
				this.playersPos = this.players.transform.position;
				this.playersPos.x = this.pos2;
				iTween.MoveTo (this.players, this.playersPos, 1f);
				if (this.bike2 == "lock") {
					this.showLock = true;
				} else {
					this.showLock = false;
				}
			} else {
				this.current = 1;
				this.playersPos = this.players.transform.position;
				this.playersPos.x = this.pos1;
				iTween.MoveTo (this.players, this.playersPos, 1f);
			}
		}
	}

	/// <summary>
	/// With 7 gems, bike 2 (cost 5) unlocks and leaves 2 gems. Bike 3 (cost 10) instead offers "Get
	/// Gems", which loads gamePlay.
	/// </summary>
	private void dataWindow (int windowID)
	{
		if (this.current == 2) {
			this.neededGems = 5;
		} else if (this.current == 3) {
			this.neededGems = 10;
		}
		if (this.gems >= this.neededGems) {
			this.heading = "Are You Sure To Unlock This.?";
			this.unlockButton = "Unlock";
		} else {
			this.heading = "No Enough Gems.! Want More Gems.?";
			this.unlockButton = "Get Gems";
		}
		GUI.Label (new Rect (20f, 30f, this.windowRect.width - 20f, 40f), this.heading, this.headingStyle);
		if (GUI.Button (new Rect (50f, this.windowRect.height - 60f, 150f, 40f), this.unlockButton, this.selectStyle)) {
			if (this.gems >= this.neededGems) {
				if (this.current == 2) {
					PlayerPrefs.SetString ("bike2", "unlock");
					this.bike2 = "unlock";
				} else if (this.current == 3) {
					PlayerPrefs.SetString ("bike3", "unlock");
					this.bike3 = "unlock";
				}
				// Spent gems are saved at once and mirrored in the field so the window's next draw
				// uses the new total.
				int value = this.gems - this.neededGems;
				PlayerPrefs.SetInt ("gems", value);
				this.gems = value;
				this.showNoty = false;
				this.showLock = false;
			} else {
				this.showNoty = false;
				Application.LoadLevel ("gamePlay");
			}
			if (this.sound) {
				this.sound.playSound ("button");
			}
		}
		if (GUI.Button (new Rect (this.windowRect.width - 150f, this.windowRect.height - 60f, 100f, 40f), "Cancel", this.selectStyle)) {
			this.showNoty = false;
			if (this.sound) {
				this.sound.playSound ("button");
			}
		}
	}
}
