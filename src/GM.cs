/*
 * Runs a single play session: turns the player's forward distance into a score, counts gems picked
 * up, handles pause and death, and writes gems, coins, score, high score, level and XP to
 * PlayerPrefs. When the player crashes, Accident saves progress and opens the ContinueSystem
 * offer; that component then raises saveMeTrue or saveMeFalse, which Update picks up to either
 * revive the player or load the game over scene after a short delay. OnGUI fades a fullscreen
 * texture in while dead and out otherwise, and draws the pause menu.
 */
using UnityEngine;
using System.Collections;

public class GM : MonoBehaviour {
	
	/// <summary>
	/// Being static, these flags outlive scene reloads, so Start clears pause and dead for each new
	/// run.
	/// </summary>
	public static bool dead = false;
	
	public static bool pause = false;
	
	public static bool mute;
	
	public static bool window;

	//styles
	public GUIStyle resume;
	public GUIStyle restart;
	public GUIStyle mainMenu;
	
	//the level fader
	public GameObject fader;
	
	public AudioClip gemsSound;
	
	//Player
	public GameObject player;
	
	//player proterties
	private int score = 0;
	private int coins = 0;
	private int gems = 0;
	private int pichDelay = 0;
	
	
	public CountingGUI gemsGUI;
	public CountingGUI scoreGUI;
	public CountingGUI coinsGUI;
	
	//GUI instantation
	private float XP;
	private int Level;
	private int nextLevel = 2000; // <---- 2000 for every next Level
	private int neededScore;
	private float gotXP;
	
	//GUI fader
	private float fadeColorA = 1f;
	private Color faderColor = Color.black;
	private Rect faderScreen = new Rect(0, 0, Screen.width + 5, Screen.height);
	
	//Independet solution
	private float sw = Screen.width;
	private float sh = Screen.height;
	
	private float pich = 1;
	
	//Save System
	public bool saveMeTrue = false;
	public bool saveMeFalse = false;
	
	void Start () {
		// A stored "Audio" string, when present, overrides this and must parse as a bool.
		if(PlayerPrefs.GetInt("audioLis") == 1){
			mute = false;
		}else{
			mute = true;
		}
		pause = false;
		dead = false;
		if(PlayerPrefs.HasKey("Audio")){
            mute = bool.Parse(PlayerPrefs.GetString("Audio"));
		}
		gems = PlayerPrefs.GetInt("gems");
        coins = PlayerPrefs.GetInt("coins");
		Level = PlayerPrefs.GetInt("level");
		XP = PlayerPrefs.GetFloat("xp");
		gemsGUI.currentValue = gems.ToString();
		coinsGUI.currentValue = coins.ToString();
		scoreGUI.currentValue = score.ToString();
		// Keeps the screen on during play.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		player = GameObject.FindGameObjectWithTag("Player");
		// Offsets the inset by about half the screen so the fader covers the view around the
		// texture's position.
		faderScreen.x = (-Screen.width/1.995f);
		faderScreen.y = -(Screen.height/2);
		
		fader.GetComponent<GUITexture>().pixelInset = faderScreen;
	}
	
	void Update () {
	
		if(pause){
			player.audio.mute = true;
		}else{
			player.audio.mute = false;
		}
		
		if(Input.GetKeyUp(KeyCode.Escape) == true){
			if(pause == false){
				pause = true;
			}else{
				pause = false;
			}
		}
		
		//if player dont want save me
		if(saveMeFalse){
			// Each flag is cleared before it is handled, so one request acts exactly once.
			saveMeFalse = false;
			ContinueFalse();
		}
		//if player save me
		if(saveMeTrue){
			saveMeTrue = false;
			ContinueTrue();
		}
		
	}
	
	private void ContinueFalse(){
		print("Player Dead");
		StartCoroutine("endGame");
	}
	
	private void ContinueTrue(){
		print("Player Saved");
		// ContinueSystem has taken the continue's gems from the save.
		gems = PlayerPrefs.GetInt("gems");
		player.GetComponent<Player>().playerSaved();
	}
	
	public void Accident(){
		dead = true;
		
		// Coins are read back from the counter text, which LateUpdate refills from PlayerPrefs
		// each frame.
		PlayerPrefs.SetInt("gems", gems);
		PlayerPrefs.SetInt("coins", int.Parse(coinsGUI.currentValue));
		PlayerPrefs.SetInt("score", score);
		
		if(score > PlayerPrefs.GetInt("hScore")){
			PlayerPrefs.SetInt("hScore", score);
		}
		
		if(Level == 1){
			neededScore = 4000;
			gotXP = ((score*100)/neededScore);
			if(gotXP+XP >= 100){
				PlayerPrefs.SetInt("level", (Level+1));
				PlayerPrefs.SetFloat("xp", 100);
			}else{
				PlayerPrefs.SetFloat("xp", (gotXP+XP));
			}
		}else{
					// XP gained is integer percent of neededScore: at level 3, neededScore is
					// 3*2000+2000 = 8000, so a score of 2000 gives 25; with 80 XP stored, 105
					// reaches 100 and the level rises. A missing level key reads as 0 and needs
					// 2000.
					neededScore = (Level*nextLevel)+2000;
					gotXP = ((score*100)/neededScore);
					if(gotXP+XP >= 100){
						PlayerPrefs.SetInt("level", (Level+1));
						PlayerPrefs.SetFloat("xp", 100);
					}else{
						PlayerPrefs.SetFloat("xp", (gotXP+XP));
					}
		}
		
		XP = PlayerPrefs.GetFloat("xp");
		// Opens the continue offer; the outcome returns later through saveMeTrue or saveMeFalse.
		GameObject cs = GameObject.Find("ContinueSystem");
		cs.GetComponent<ContinueSystem>().isShowing = true;
		
	}
	
	IEnumerator endGame(){
		yield return new WaitForSeconds(0.5f);
		Application.LoadLevel("gameOver");
	}
	
	public void sendGem(){
		gems += 1;
		GameObject gemsAudio = new GameObject("GS" + pichDelay .ToString());
		gemsAudio.AddComponent<AudioSource>();
		gemsAudio.audio.clip = gemsSound;
		gemsAudio.audio.loop = false;
		// Pitch climbs 1.1 to 1.5 over five gems; the sixth resets the counter and plays at
		// default pitch.
		pich = pich + 0.1f;
		if(pichDelay >= 5){
			pich = 1;
			pichDelay = 0;
		}else{
			gemsAudio.audio.pitch = pich;
			pichDelay += 1;
		}
		if(!mute){
			gemsAudio.audio.Play();
		}
		Destroy(gemsAudio, 1);
	}
	
	void LateUpdate () {
		if(!pause && !dead){
			// Frozen while paused or dead, so the saved score is the distance at the moment of the
			// crash.
			score = Mathf.RoundToInt(player.transform.position.z - 1.29f);
			gemsGUI.currentValue = gems.ToString();
			scoreGUI.currentValue = score.ToString();
		}
		coinsGUI.currentValue = PlayerPrefs.GetInt("coins").ToString();
	}
	
	void OnGUI () {
		//Fader Display
		if(dead){
			// Aiming past 1 lets the asymptotic lerp actually reach full opacity.
			fadeColorA = Mathf.Lerp(faderColor.a, 1.1f, 0.5f * Time.deltaTime);
			faderColor.a = fadeColorA;
			fader.guiTexture.color = faderColor;
		}else if(!dead){
			fadeColorA = Mathf.Lerp(faderColor.a, 0, 0.5f * Time.deltaTime);
			faderColor.a = fadeColorA;
			fader.guiTexture.color = faderColor;
		}
		
		//Pausing Game
		if(pause == true && window == false){
			// Restart and main menu save the same values as Accident, but without the XP update.
			if(GUI.Button(new Rect(sw/2 - 125, sh/2 - 50, 250, 50), string.Empty, resume) == true){
				pause = false;
			}
			if(GUI.Button(new Rect(sw/2 - 125, sh/2 + 5, 250, 50), string.Empty, restart) == true){
				PlayerPrefs.SetInt("gems", gems);
        		PlayerPrefs.SetInt("coins", int.Parse(coinsGUI.currentValue));
				PlayerPrefs.SetInt("score", score);
				
				if(score > PlayerPrefs.GetInt("hScore")){
					PlayerPrefs.SetInt("hScore", score);
				}
				
				Application.LoadLevel(Application.loadedLevel);
			}
			if(GUI.Button(new Rect(sw/2 - 125, sh/2 + 60, 250, 50), string.Empty, mainMenu) == true){
				PlayerPrefs.SetInt("gems", gems);
        		PlayerPrefs.SetInt("coins", int.Parse(coinsGUI.currentValue));
				PlayerPrefs.SetInt("score", score);
				if(score > PlayerPrefs.GetInt("hScore")){
					PlayerPrefs.SetInt("hScore", score);
				}
				
				Application.LoadLevel(0);
			}
		}
	}
}
