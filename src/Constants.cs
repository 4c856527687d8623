using UnityEngine;

/// <summary>
/// Static fields survive scene loads, so kills and level state carry from scene to scene until
/// ResetConstants runs.
/// </summary>
public static class Constants {
	
	//NOTE: This constants works across the entire game
	//So, values will change when user reseeds (restarts ) the game
	
	public static int totalNumberOfZombiesKilled = 0;
	
	/// <summary>
	/// Turned off by pause, level finish and game over. Turned on by GamePlayController Start and
	/// by resume.
	/// </summary>
	public static bool playMode = false;
	
	public static float timeOfGame = 0;
	
	//This is the data for the current level user on
	public static int totalZombiesToKill;
	public static int userLevel = 0;	
	public static int levelToLoad;
	public static int activeZombies;

	public static int zombiesKilledTillThisLevel = 0;	//This is the check point from previos level
	//We always do totalNumberOfZombiesKilled - zombiesKilledTillThisLevel >= totalZombiesToKill
	
	public static void ResetConstants(){
		levelToLoad = 1;
		activeZombies = 8;	
		
		totalZombiesToKill = 20;
		userLevel = 0;
		
		zombiesKilledTillThisLevel = 0;
		totalNumberOfZombiesKilled = 0;
		
		//ZombieSpeed player pref handles the speed of the zombies
		//Levels are managed using these constants variables
		PlayerPrefs.SetFloat("ZombieSpeed", 0.8f);
	}
	
	/// <summary>
	/// Updates the level.
	/// </summary>
	//When user finishes the total zombies to be killed, then we just make user level up
	public static void UpdateLevel()	//Level 2
	{
		if(userLevel == 0){
			activeZombies = 8;	
			
			totalZombiesToKill = 25;
			userLevel = 1;
			// The checkpoint is the kills so far, so the next quota counts only new kills. For
			// example, 22 kills make the checkpoint 22, and the 25-kill quota is met at 47.
			zombiesKilledTillThisLevel = totalNumberOfZombiesKilled;
			PlayerPrefs.SetFloat("ZombieSpeed", 1.0f);

			//Loading room with day
			Application.LoadLevel(2);
		}
		else if(userLevel == 1){	//Level 3
			activeZombies = 8;
			
			totalZombiesToKill = 30;
			userLevel = 2;
			zombiesKilledTillThisLevel = totalNumberOfZombiesKilled;
			PlayerPrefs.SetFloat("ZombieSpeed", 1.3f);
			
			//Loading room with day
			Application.LoadLevel(2);
		}
		else if(userLevel == 2){
			activeZombies = 10;	
			
			totalZombiesToKill = 50;
			userLevel = 3;
			zombiesKilledTillThisLevel = totalNumberOfZombiesKilled;
			PlayerPrefs.SetFloat("ZombieSpeed", 1.5f);

			Application.LoadLevel(1);
		}
		else if(userLevel == 3){
			
			//When user finishes map 4 then again restart
			ResetConstants();
			// After the fourth level, play starts over at level 0 in scene 1 with kills and the
			// checkpoint cleared.
			Application.LoadLevel(1);
		}
	}
}
