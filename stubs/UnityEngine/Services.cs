//Stand-in for the Unity engine: stored prefs, logging, the application, sound, sprites, UI and input.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public static class PlayerPrefs {
		static Dictionary<string, string> prefs = new Dictionary<string, string>();
		static string file;
		
		//not in Unity: the plain key=value file, one a line, that the prefs are read from and written through to
		public static void Open (string path) {
			file = path;
			prefs.Clear();
			if (!File.Exists(path)) return;
			foreach (var line in File.ReadAllLines(path)) {
				int i = line.IndexOf('=');
				if (i > 0) prefs[line.Substring(0, i).Trim()] = line.Substring(i + 1).Trim();
			}
		}
		
		public static int GetInt (string key) { int.TryParse(GetString(key), out int value); return value; }
		public static string GetString (string key) { return prefs.TryGetValue(key, out var value) ? value : ""; }
		public static void SetInt (string key, int value) { SetString(key, value.ToString()); }
		public static void SetString (string key, string value) {
			prefs[key] = value;
			if (file != null) File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));
		}
		public static void DeleteAll () { prefs.Clear(); }
	}
	
	public static class Debug {
		public static void Log (object message) { Console.WriteLine(message); }
		public static void LogError (object message) { Console.WriteLine(message); }
	}
	
	public static class Application {
		public static string loadedLevelName;
		//Unity's default, as there are no player settings here
		public static string bundleIdentifier = "com.Company.ProductName";
		//the scene is replaced at the end of the frame
		public static void LoadLevel (string name) { Engine.next = name; }
		//no browser or store here
		public static void OpenURL (string url) { Console.WriteLine("OpenURL " + url); }
	}
	
	public static class Social {
		//no Google Play Games service here
		public static void ShowLeaderboardUI () { Console.WriteLine("leaderboard asked for"); }
	}
	
	//no sound device here: a sound that plays prints its name
	public class AudioSource : Component {
		public bool mute;
		public void Play () { if (!mute) Console.WriteLine("sound " + gameObject.name); }
		public static void PlayClipAtPoint (AudioClip clip, Vector3 position) { Console.WriteLine("sound " + clip.name); }
	}
	
	//blank placeholders for art and sound
	public class AudioClip : Object {
		public AudioClip (string name) { this.name = name; }
	}
	public class Sprite : Object {
		public Sprite (string name) { this.name = name; }
	}
	
	public class SpriteRenderer : Component {
		public Sprite sprite;
		public Vector4 color = new Vector4(1, 1, 1, 1);
	}
	
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public struct Touch {
		public Vector2 position;
		public TouchPhase phase;
	}
	
	public static class Input {
		public static Vector3 mousePosition;
		public static int touchCount;
		public static bool GetMouseButton (int button) { return false; }
		public static Touch GetTouch (int index) { return new Touch(); }
		internal static void Frame () {}
	}
	
	public class Camera {
		public static Camera main = new Camera();
		public Vector3 ScreenToWorldPoint (Vector3 p) { return p; }
	}
}

namespace UnityEngine.UI {
	public class Text : Component {
		public string text = "";
	}
	
	public class Image : Component {
		public Sprite sprite;
		public Vector4 color = new Vector4(1, 1, 1, 1);
		public float fillAmount = 1;
	}
}
