using UnityEngine;

public class GameOverByZombies : MonoBehaviour {

	public GameObject gameOverPanel;
	
	public UILabel HighScoreLabel;
	public UILabel newscoreLabel;
	
	//When zombie is detected on player, then we call this function
	//If one zombie overlapps on player, then game over
	void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "Enemy") {
			Debug.Log("GameOverByZombies");
			
			//Stop the game play
			Constants.playMode = false;
			
			//Set new score label
			newscoreLabel.text = "" + (Constants.totalNumberOfZombiesKilled * 15);
			
			//Check if high score bieng set
			if(PlayerPrefs.GetInt("HighScore") < (Constants.totalNumberOfZombiesKilled * 15)){
				// The score is 15 per kill, so 12 kills give 180. The stored high score only ever
				// rises.
				PlayerPrefs.SetInt("HighScore", (Constants.totalNumberOfZombiesKilled * 15));
			}
			
			//Display high score on Game Play User Interface
			HighScoreLabel.text = "" + PlayerPrefs.GetInt("HighScore");
			gameOverPanel.SetActive(true);
			// Time stays frozen until resume or GamePlayController Start sets timeScale back to 1.
			Time.timeScale = 0;
		}
	}
}
