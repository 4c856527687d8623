using UnityEngine;

public class GamePlayController : MonoBehaviour {

	public GameObject pauseButton;
	public GameObject resumeButton;
	public GameObject restartButton;
	public GameObject mainMenuButton;
	public GameObject mainMenuButton1;
	public GameObject pausePanel;
	
	public UILabel timeLabel;
	public UILabel scoreLabel;

	public GameObject levelFinishPanel;
	public GameObject GameFinishPanel;

	public GameObject levelFinishButton;
	public GameObject gameFinishButton;
	
	public GameObject mainMenuButton2;
	public GameObject mainMenuButton3;

	public UILabel gameFinishScore;
	public UILabel HighScoreGameFinishLabel;
	
	bool levelUpDone = false;

	void Awake () {
	}

	void Start () {
		levelUpDone = false;

		//Play mode is turned on by default
		Constants.playMode = true;
		
		//Just need to init again
		//Because when we restart also, this object will not be destroyed
		Constants.timeOfGame = 0;
		
		//time scale of game play is made sure that its 1 all the time
		Time.timeScale = 1;
		
		UIEventListener.Get(pauseButton).onClick += MyClick;
		UIEventListener.Get(resumeButton).onClick += MyClick;
		UIEventListener.Get(restartButton).onClick += MyClick;
		UIEventListener.Get(levelFinishButton).onClick += MyClick;
		UIEventListener.Get(gameFinishButton).onClick += MyClick;
		
		UIEventListener.Get(mainMenuButton).onClick += MyClick;
		UIEventListener.Get(mainMenuButton1).onClick += MyClick;
		UIEventListener.Get(mainMenuButton2).onClick += MyClick;
		UIEventListener.Get(mainMenuButton3).onClick += MyClick;
		
		levelFinishPanel.SetActive(false);
		GameFinishPanel.SetActive(false);

		Debug.Log("EventsRegistered");
	}

	//UI event button
	void MyClick (GameObject go) {
		// Buttons are told apart only by name. mainMenuButton1 to 3 have no branch of their own
		// and act only if named like mainMenuButton.
		Debug.Log("EventCalled");

		//This condition will check which button to be fired by using button names
		if(go.name == pauseButton.name)
		{
			//In pause mode play mode will be always turned off
			Constants.playMode = false;
			pausePanel.SetActive(true);
			
			//Set to zero because we need to pause
			Time.timeScale = 0;
		}
		else if(go.name == resumeButton.name)
		{
			//In resume mode, play mode turned on
			Constants.playMode = true;
			pausePanel.SetActive(false);
			
			//Set the time to 1 because we need to resume
			Time.timeScale = 1;
		}
		else if(go.name == restartButton.name)
		{
			// Reset runs before the load so levelToLoad is 1 again, and restart always returns to
			// the first level with kills cleared.
			Constants.ResetConstants();
			
			//Restart needs to be there,
			//Thats why load the same level again when user press restart
			Application.LoadLevel(Constants.levelToLoad);
			GameObject.Find("Ads").SendMessage("ShowInterstitial");
		}
		else if(go.name == mainMenuButton.name)
		{
			//Loading main menu
			Application.LoadLevel(0);
			
			GameObject.Find("Ads").SendMessage("ShowInterstitial");
		}
		else if(go.name == levelFinishButton.name)
		{
			//Updating level
			//See class constants, where Updatelevel method is defined
			Constants.UpdateLevel();
		}
		else if(go.name == gameFinishButton.name)
		{
			//Updating level
			//See class constants, where Updatelevel method is defined
			Constants.UpdateLevel();
		}
	}

	void Update () {
		//If we killed quota for a level
		//Make user proceed to next level
		if(!levelUpDone && (Constants.totalNumberOfZombiesKilled - Constants.zombiesKilledTillThisLevel) >= Constants.totalZombiesToKill)
		{
			//Do level updation
			print("Level Done");
			
			// Update still runs while timeScale is 0 and the quota stays met, so without this flag
			// the panels would be set up again every frame.
			levelUpDone = true;

			//Stopping game play
			Constants.playMode = false;
			Time.timeScale = 0;
			
			//Level 0 works from means room with lights
			//If user user finishes game with level 4 start from level 3
			//Level 0 1 2 3
			if(Constants.userLevel < 3){
				// userLevel 0 to 2 shows the level panel. At 3 the game finish panel shows, and
				// its button also calls UpdateLevel, which starts the run over.
				levelFinishPanel.SetActive(true);
			}
			else{
				//Placing game finish panel
				//We just doing quick gimmick to get level up index and init
				gameFinishScore.text = "" + (Constants.totalNumberOfZombiesKilled * 15);
				
				//Check if high score bieng set
				if(PlayerPrefs.GetInt("HighScore") < (Constants.totalNumberOfZombiesKilled * 15)){
					PlayerPrefs.SetInt("HighScore", (Constants.totalNumberOfZombiesKilled * 15));
				}
				
				//Display high score on Game Play User Interface
				HighScoreGameFinishLabel.text = "" + PlayerPrefs.GetInt("HighScore");
				GameFinishPanel.SetActive(true);
			}
		}

		//Start counting timer
		Constants.timeOfGame += Time.deltaTime;
		// Time.deltaTime is 0 while timeScale is 0, so the clock stops during pause and the end
		// panels.
		scoreLabel.text = "" + (Constants.totalNumberOfZombiesKilled * 15);
		
		//Display game play timer
		int minutes = (int)Constants.timeOfGame / 60;
		// For example, 249.7 seconds truncates to 249, giving 4 minutes and 9 seconds, shown as
		// 04:09.
		int seconds = (int)Constants.timeOfGame - (minutes * 60);

		//For to display zero eg: 04:09
		if(minutes < 10){
			timeLabel.text = "0" + minutes;
		}
		else{
			timeLabel.text = "" + minutes;
		}
		
		if(seconds < 10){
			timeLabel.text = timeLabel.text + ":0" + seconds;
		}
		else{
			timeLabel.text = timeLabel.text + ":" + seconds;
		}
	}
}
