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
	
	//one finger on a phone's screen, in pixels
	public static class Input {
		static bool down, wasDown;
		static Vector3 at, last;
		static Touch touch;
		static GameObject held;
		
		public static Vector3 mousePosition { get { return at; } }
		public static int touchCount { get; private set; }
		public static bool GetMouseButton (int button) { return down; }
		public static Touch GetTouch (int index) { return touch; }
		
		//not in Unity: the host puts the finger down, moves it, or lifts it
		public static void Finger (bool isDown, Vector3 position) {
			down = isDown;
			at = position;
		}
		
		//at the start of each frame: the touch's phase, then OnMouseDown or OnMouseDrag to the object under the finger
		internal static void Frame () {
			touchCount = down || wasDown ? 1 : 0;
			touch.position = new Vector2(at.x, at.y);
			touch.phase = !down ? TouchPhase.Ended : !wasDown ? TouchPhase.Began : at.x != last.x || at.y != last.y ? TouchPhase.Moved : TouchPhase.Stationary;
			if (down && !wasDown) {
				Vector3 p = Camera.main.ScreenToWorldPoint(at);
				//the stand-in for a collider: within half a unit
				held = Engine.scene.Where(o => o.activeInHierarchy && Vector3.Distance(o.transform.position, p) < 0.5f && o.components.OfType<MonoBehaviour>().Any(b => b.Has("OnMouseDown") || b.Has("OnMouseDrag")))
					.OrderBy(o => Vector3.Distance(o.transform.position, p)).FirstOrDefault();
				held?.Send("OnMouseDown", new object[0], false);
			}
			else if (down && held) held.Send("OnMouseDrag", new object[0], false);
			if (!down) held = null;
			wasDown = down;
			last = at;
		}
	}
	
	//an orthographic camera centred on the origin that shows y from -5 to 5 over the height of a 540 by 960 screen
	public class Camera {
		public static Camera main = new Camera();
		public Vector3 ScreenToWorldPoint (Vector3 p) { return new Vector3((p.x - 270) / 96, (p.y - 480) / 96, p.z); }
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
