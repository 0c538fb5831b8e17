using UnityEngine;

[HideInInspector]

public class ContinueSystem : MonoBehaviour {
	
	//Enables or disables the progress bar & save me button
	public bool showProgress = true;
	
	//Size of the progress bar
	public Vector2 progressSize = new Vector2(200,100);
	
	//Styles for the save me window
	public GUIStyle emptyStyle;
	public GUIStyle background;
	public GUIStyle progressEmpty;
	public GUIStyle progressFull;
	public GUIStyle saveMeButton;
	
	//Starting value of save me costing gems
	private int startValue = 1;
	//The value for adding on for each subsequent save me
	private int plusValue = 2;
	//Current value in gems
	private int currentValue;
	//Player Gems
	private int totalGems;
	//Player total continues
	private int totalContinues;
	//The length of the progress bar
	private float totalProgress = 100;
	//The current progress length
	private float currentProgress = 100;
	
	//Allow player to earn gems (when true)
	public bool isEarning;
	//Check if resetted (when true)
	public bool isReset;
	//Check for showing the window
	public bool isShowing;
	//Check if player want continue
	public bool isSaveMe;
	//Cheat Code
	public bool cheat = false;
	//Gems not enough
	public bool GemsNotEnough;
	
	string typeValue;
	
	void Start () {
		// The bar leaves 10 pixels of padding on each side, so a width of 200 gives a 180 pixel
		// bar that matches the empty container drawn in OnGUI.
		totalProgress = progressSize.x - 20;
		currentProgress = progressSize.x - 20;
		currentValue = startValue;
		if(!PlayerPrefs.HasKey("gems")){
			PlayerPrefs.SetInt("gems", 0);
		}
		totalGems = PlayerPrefs.GetInt("gems");
	}
	
	void Update () {
		if(cheat){
			if(Input.touchCount > 2) // tap with 3 fingers will give you gems
			{
				PlayerPrefs.SetInt("gems", 5);
				totalGems = PlayerPrefs.GetInt("gems");
			}
			if(Input.GetKeyUp(KeyCode.G)) // pressing G will give you gems
			{
				PlayerPrefs.SetInt("gems", 5);
				totalGems = PlayerPrefs.GetInt("gems");
			}
		}
		//if player save or not
		if(isSaveMe){
			// Both flags are cleared before saveMe runs, so one button press spends gems once and
			// the window closes.
			isSaveMe = false;
			isShowing = false;
			saveMe();
		}		
		//update window
		if(isShowing){
			if(currentProgress > 0){
				// The bar drains 50 pixels per second, so a 180 pixel bar times out after about
				// 3.5 seconds, since it stops at 5 rather than 0.
				currentProgress -= (Time.deltaTime*50);
				if(currentProgress < 5){
					isShowing = false;
					currentProgress = totalProgress;
					// A timeout counts as declining. The reset below tells GM to end the game
					// through saveMeFalse.
					isReset = true;
				}
			}
		}
		//when everything needs to be reset button will trigger off
		if(isReset){
			isReset = false;
			print("Reset");
			// The cost starts again from startValue on every reset.
			currentValue = startValue;
			totalGems = PlayerPrefs.GetInt("gems");
			currentProgress = totalProgress;
			GameObject gm = GameObject.Find("A_Manager");
			gm.GetComponent<GM>().saveMeFalse = true;
		}
	}
	
	/// <summary>
	/// Passing true opens the timed offer. Passing false skips straight to the reset that ends the
	/// run.
	/// </summary>
	public void earned(bool status){
		if(status){
			isShowing = true;
		}else{
			isReset = true;
		}
	}
	
	private void saveMe(){
		totalGems = PlayerPrefs.GetInt("gems");
		currentProgress = totalProgress;
		
		// Short of gems, nothing is charged and the run ends as if the offer were declined.
		if(currentValue > totalGems){ 
			GemsNotEnough = true;
		}
		
		if(GemsNotEnough){
			isReset = true;
			return;
		}

		totalGems = totalGems - currentValue;
		
		PlayerPrefs.SetInt("gems", totalGems);
		// Each continue costs plusValue more than the last, so the costs run 1, 3, 5, and so on.
		currentValue = currentValue + plusValue;
		totalContinues = totalContinues + 1;
		GameObject gm = GameObject.Find("A_Manager");
		gm.GetComponent<GM>().saveMeTrue = true;
	}
	
	void OnGUI () {
		if(isShowing){
			if(showProgress == true){
				//background
				GUI.Box(new Rect(Screen.width/2 - progressSize.x/2, Screen.height/2 - progressSize.y/2, progressSize.x, progressSize.y),string.Empty,background);	
				//progress empty container
				GUI.Box(new Rect(Screen.width/2 - progressSize.x/2 + 10, Screen.height/2 - (progressSize.y/4)/2 - 10, progressSize.x - 20, (progressSize.y/4)),string.Empty,progressEmpty);	
				//progress counter
				GUI.Box(new Rect(Screen.width/2 - progressSize.x/2 + 10, Screen.height/2 - (progressSize.y/4)/2 - 10, currentProgress, (progressSize.y/4)),string.Empty,progressFull);
				//save me button
				if(currentValue > 1){
					typeValue = " Gems";
				}else{
					typeValue = " Gem";
				}
				if( GUI.Button(new Rect(Screen.width/2 - progressSize.x/2 + 10, Screen.height/2 + 10, progressSize.x - 20, progressSize.y/3),"Save Me By "+currentValue+typeValue,saveMeButton)){
					isSaveMe = true;
				}
			}
		}
	}
}
