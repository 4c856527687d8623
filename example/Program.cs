// Plays the engine's part: builds each scene's objects, runs frames and hands typed commands to the scripts.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Reads commands from standard input and drives scene loading, frames and script messages. Scene
/// and frame state lives in statics shared with the engine classes. Callers must run LoadLevel
/// before Command.
/// </summary>
public static class Program {
	const string Usage = "commands: frame SECONDS | key Escape | click NAME | kill N | touch TAG";
	static int scene;

	public static void Main(){
		LoadLevel(0);
		string line;
		// Stops once a script calls Application.Quit or input runs out; each command's resulting
		// status is printed right after it.
		while(!Application.quit && (line = Console.ReadLine()) != null){
			Console.WriteLine(Command(line));
		}
	}

	//Runs one command line and gives back what the frame leaves on screen
	public static string Command(string line){
		// Splitting into at most two parts keeps everything after the first space as one argument.
		// An empty line gives the word "", which falls to the usage text.
		string[] words = line.Trim().Split(' ', 2);
		string argument = words.Length > 1 ? words[1].Trim() : "";
		// Stays 0 for every command but "frame", so those commands still run one zero-length
		// frame: Update is sent and due invokes fire, but the clock does not move.
		float seconds = 0;
		switch(words[0]){
		case "frame":
			// Parsed with the invariant culture, so "0.5" means half a second on any machine
			// locale.
			if(!float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) return Usage;
			break;
		case "key":
			if(argument != "Escape") return Usage;
			// Holds only for the frame run below, which clears it after Update.
			Input.keyDown = KeyCode.Escape;
			break;
		case "click":
			if(!Click(argument)) return Usage;
			break;
		case "kill":
			if(!int.TryParse(argument, out int kills)) return Usage;
			// Adds straight to the shared kill counter; any effect on score or level shows through
			// the frame that follows.
			Constants.totalNumberOfZombiesKilled += kills;
			break;
		case "touch":
			GameObject player = GameObject.Find("Player");
			if(player == null || argument == "") return Usage;
			// The new object is active and joins the scene list, so it stays until the next
			// LoadLevel.
			GameObject other = new GameObject(argument);
			other.tag = argument;
			// The Collider becomes the single argument of OnTriggerEnter on each Player component
			// that has that method.
			player.SendMessage("OnTriggerEnter", other.AddComponent<Collider>());
			break;
		default:
			return Usage;
		}
		Frame(seconds);
		return Status();
	}

	//The menu's UI buttons call its public methods; NGUI sends OnClick to the tapped button
	static bool Click(string name){
		if(scene == 0){
			// In the menu the name must be a public instance method declared on MainMenuController
			// itself, so inherited members such as Invoke or print are refused.
			if(typeof(MainMenuController).GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly) == null) return false;
			GameObject.Find("MainMenu").SendMessage(name);
			return true;
		}
		// Find returns the first active object of that name. A found object with no OnClick
		// handler still counts as clicked.
		GameObject button = GameObject.Find(name);
		if(button == null) return false;
		button.SendMessage("OnClick");
		return true;
	}

	static void Frame(float seconds){
		// Scaling by timeScale makes a paused game (timeScale 0) get zero delta: "frame 5" then
		// adds nothing to Time.time.
		Time.deltaTime = seconds * Time.timeScale;
		Time.time += Time.deltaTime;
		Send("Update");
		// The snapshot lets invoked methods add new invokes; those wait for a later frame. An
		// invoke due at 1.0 fires on the frame that brings Time.time to 1.0 or past it.
		foreach(var invoke in MonoBehaviour.invokes.ToArray()){
			if(invoke.time <= Time.time){
				MonoBehaviour.invokes.Remove(invoke);
				invoke.target.gameObject.SendMessage(invoke.methodName);
			}
		}
		Input.keyDown = KeyCode.None;
		// The load waits until the frame is over, so the old scene's scripts finish their Update
		// first.
		if(Application.levelToLoad >= 0){
			int index = Application.levelToLoad;
			Application.levelToLoad = -1;
			LoadLevel(index);
		}
	}

	//Drops the old scene, builds the new one and sends Awake, then Start
	public static void LoadLevel(int index){
		scene = index;
		// Every object created from here on joins the new scene, because the GameObject
		// constructor adds itself to this list. Time, timeScale and volume carry over.
		GameObject.sceneObjects.Clear();
		// Dropping pending invokes keeps an old scene's timers from firing into the new one.
		MonoBehaviour.invokes.Clear();
		if(index == 0){
			MainMenuController menu = new GameObject("MainMenu").AddComponent<MainMenuController>();
			menu.highScore = new GameObject("HighScore").AddComponent<Text>();
			menu.quit = Hidden("QuitPanel");
		}
		else{
			//1 the room with lights, 2 the room with day: the same objects
			GamePlayController play = new GameObject("GamePlay").AddComponent<GamePlayController>();
			play.pauseButton = new GameObject("Pause");
			play.resumeButton = new GameObject("Resume");
			play.restartButton = new GameObject("Restart");
			play.levelFinishButton = new GameObject("NextLevel");
			play.gameFinishButton = new GameObject("PlayAgain");
			// Four objects share the name "MainMenu"; Find reaches only mainMenuButton, the first
			// one created.
			play.mainMenuButton = new GameObject("MainMenu");
			play.mainMenuButton1 = new GameObject("MainMenu");
			play.mainMenuButton2 = new GameObject("MainMenu");
			play.mainMenuButton3 = new GameObject("MainMenu");
			// Hidden objects stay out of Find, Send and the panel list of the status until a
			// script activates them.
			play.pausePanel = Hidden("PausePanel");
			play.levelFinishPanel = new GameObject("LevelFinishPanel");
			play.GameFinishPanel = new GameObject("GameFinishPanel");
			play.timeLabel = Label("Time");
			play.scoreLabel = Label("Score");
			play.gameFinishScore = Label("GameFinishScore");
			play.HighScoreGameFinishLabel = Label("GameFinishHighScore");
			GameOverByZombies player = new GameObject("Player").AddComponent<GameOverByZombies>();
			player.gameOverPanel = Hidden("GameOverPanel");
			player.HighScoreLabel = Label("HighScore");
			player.newscoreLabel = Label("NewScore");
		}
		new GameObject("Ads").AddComponent<Ads>();
		// Every active object gets Awake before any gets Start. Objects made during Awake are
		// still reached by Start, because each Send takes a fresh snapshot.
		Send("Awake");
		Send("Start");
		Console.WriteLine("scene " + index + " loaded");
	}

	static void Send(string methodName){
		foreach(GameObject go in GameObject.sceneObjects.ToArray()){
			if(go.activeSelf) go.SendMessage(methodName);
		}
	}

	static GameObject Hidden(string name){
		GameObject go = new GameObject(name);
		go.SetActive(false);
		return go;
	}

	static UILabel Label(string name){
		return new GameObject(name).AddComponent<UILabel>();
	}

	//The scene, timeScale, volume, each shown panel and each label that has text
	static string Status(){
		List<string> parts = new List<string>{ "scene " + scene, "timeScale " + Time.timeScale, "volume " + AudioListener.volume };
		foreach(GameObject go in GameObject.sceneObjects){
			// Only active objects whose names end in "Panel" are listed, but labels are listed
			// whether active or not. A null text is left out, and everything is listed in creation
			// order.
			if(go.activeSelf && go.name.EndsWith("Panel")) parts.Add(go.name);
			string text = go.GetComponent<UILabel>()?.text ?? go.GetComponent<Text>()?.text;
			if(text != null) parts.Add(go.name + " " + text);
		}
		return string.Join(", ", parts);
	}
}
