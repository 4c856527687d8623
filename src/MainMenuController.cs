/*
 * Runs the main menu: on start it caches a Chartboost interstitial, shows it a second later,
 * displays the stored high score and resets the shared game constants, while its public methods
 * start play, quit, open the store page or change audio volume.
 */
using UnityEngine;
using ChartboostSDK;
using UnityEngine.UI;
public class MainMenuController : MonoBehaviour {
	
	public Text highScore;
	public GameObject quit;

	public void showchartboost(){
		Chartboost.showInterstitial(CBLocation.MainMenu);
	}

	void Start () {
		//Cache an interstitial immediately when the app first loads it to show it quickly later
		Chartboost.cacheInterstitial( CBLocation.MainMenu );
		// Invoke finds the method by its name string, so renaming showchartboost stops the delayed
		// ad.
		Invoke ("showchartboost", 1.0f);
		
		// A stored high score of 10 or less is shown as 0.
		if(PlayerPrefs.GetInt("HighScore") > 10){
			highScore.text = "" + PlayerPrefs.GetInt("HighScore");
		}
		else{
			highScore.text = "0";	
		}
		
		Constants.ResetConstants();
	}

	public void play () {
		Constants.ResetConstants();

		// ResetConstants has just set levelToLoad to 1, so play always starts from that scene.
		Application.LoadLevel(Constants.levelToLoad);
	}

	public void exit () {
		Application.Quit();
	}

	public void rate(){
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio");
	}

	public void SoundON(){

		AudioListener.volume = 0;
	}

	public void SoundOFF(){
		AudioListener.volume = 1;
	}
	
	void Update () {
		//Back button quit
		if (Input.GetKeyDown(KeyCode.Escape)){
			quit.SetActive(true);
			
			GameObject.Find("Ads").SendMessage("ShowAds");
		}
	}
}
