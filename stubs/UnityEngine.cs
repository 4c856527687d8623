// Stand-in for the Unity engine: a plain replacement, with only the members that src/ calls and
// that example/Program.cs needs to build scenes and run frames. It renders nothing.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class Component {
		public GameObject gameObject;
	}

	public class Collider : Component {
	}

	public class MonoBehaviour : Component {
		//Invokes pending in the loaded scene: game time due, object and method
		public static List<(float time, MonoBehaviour target, string methodName)> invokes = new List<(float, MonoBehaviour, string)>();

		public void Invoke(string methodName, float time){
			invokes.Add((Time.time + time, this, methodName));
		}

		public static void print(object message){
			Debug.Log(message);
		}
	}

	public class GameObject {
		//Objects of the loaded scene, in the order they were made
		public static List<GameObject> sceneObjects = new List<GameObject>();

		public string name;
		public string tag = "Untagged";
		public bool activeSelf = true;
		List<Component> components = new List<Component>();

		public GameObject(string name){
			this.name = name;
			sceneObjects.Add(this);
		}

		public void SetActive(bool value){
			activeSelf = value;
		}

		public static GameObject Find(string name){
			return sceneObjects.Find(go => go.activeSelf && go.name == name);
		}

		public T AddComponent<T>() where T : Component, new(){
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component {
			return (T)components.Find(component => component is T);
		}

		//Calls the method of that name on each component that has it, public or private
		public void SendMessage(string methodName, object value = null){
			foreach(Component component in components.ToArray()){
				MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if(method != null){
					method.Invoke(component, method.GetParameters().Length == 0 ? null : new object[]{ value });
				}
			}
		}
	}

	public static class Debug {
		public static void Log(object message){
			Console.WriteLine(message);
		}
	}

	//Kept in memory only
	public static class PlayerPrefs {
		static Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static int GetInt(string key){
			return prefs.TryGetValue(key, out object value) && value is int number ? number : 0;
		}

		public static void SetInt(string key, int value){
			prefs[key] = value;
		}

		public static void SetFloat(string key, float value){
			prefs[key] = value;
		}
	}

	public static class Application {
		//Scene asked for by LoadLevel, loaded by the start at the end of the frame; -1 for none
		public static int levelToLoad = -1;
		public static bool quit;

		public static void LoadLevel(int index){
			levelToLoad = index;
		}

		public static void Quit(){
			quit = true;
		}

		public static void OpenURL(string url){
			Console.WriteLine("OpenURL " + url);
		}
	}

	public static class Time {
		public static float timeScale = 1;
		public static float deltaTime;
		public static float time;
	}

	public enum KeyCode { None, Escape }

	public static class Input {
		//Key pressed in this frame, set by the start
		public static KeyCode keyDown;

		public static bool GetKeyDown(KeyCode key){
			return key == keyDown;
		}
	}

	public static class AudioListener {
		public static float volume = 1;
	}
}

namespace UnityEngine.UI {
	public class Text : MonoBehaviour {
		public string text;
	}
}
