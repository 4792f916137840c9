//Does Unity's part for the scripts in src/: builds each scene's objects and wires their fields as
//the scene would, runs frames, and turns typed commands into a player's taps.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each method builds one scene in code and is registered under that scene's name in Engine.scenes,
/// the table that Program's load command checks.
/// </summary>
public static class Scenes {
	public static void Register () {
		Engine.scenes["AEHome"] = AEHome;
		Engine.scenes["GamePlay"] = GamePlay;
	}
	
	/// <summary>
	/// With prefab set, the object comes from Engine.Prefab instead of a plain new GameObject; the
	/// tests look for the spawned copies by the name plus "(Clone)".
	/// </summary>
	static GameObject Make (string name, GameObject parent = null, bool prefab = false) {
		var o = prefab ? Engine.Prefab(name) : new GameObject(name);
		// Children follow their parent's active state, so Diary.SetActive(false) further down also
		// hides its title, description and image.
		if (parent != null) o.transform.parent = parent.transform;
		return o;
	}
	
	static Text Label (string name, GameObject parent = null) { return Make(name, parent).AddComponent<Text>(); }
	
	public static void AEHome () {
		// The fifteen sprites Form0 to Form14 are shared by AlienMove and the diary, and the tests
		// treat Form14 (NowAlien 14) as the final form.
		var forms = Enumerable.Range(0, 15).Select(i => new Sprite("Form" + i)).ToArray();
		var controller = Make("MyGameController");
		var game = controller.AddComponent<AEHome_GameController>();
		
		//prefabs
		var feed = Make("DNA_feed", null, true).AddComponent<DNAFeed>();
		feed.effect = Make("DNA_feed_effect", null, true);
		feed.sound = new AudioClip("DNA_feed_sound");
		// Both feed prefabs start at y 6, just above the top of the y range from -5 to 5 that the
		// camera shows.
		feed.transform.position = new Vector3(0, 6, 0);
		var feedNew = Make("DNA_feed_new", null, true).AddComponent<DNAFeed_new>();
		feedNew.transform.position = new Vector3(0, 6, 0);
		feedNew.effect1 = Make("Eat_effect1", null, true);
		feedNew.effect2 = Make("Eat_effect2", null, true);
		feedNew.sound1 = new AudioClip("Eat_sound1");
		feedNew.sound2 = new AudioClip("Eat_sound2");
		var effect = Make("Evolution_Effect", null, true);
		var evolution = effect.AddComponent<Evolution_Effect>();
		GameObject[] parts = Enumerable.Range(1, 4).Select(i => Make("Effect" + i, effect, true)).ToArray();
		// Only Effect3 starts active, since the range starts at 1 and parts[2] is Effect3.
		foreach (var part in parts) part.SetActive(part == parts[2]);
		evolution.effect1 = parts[0];
		evolution.effect2 = parts[1];
		evolution.effect3 = parts[2];
		evolution.effect4 = parts[3];
		
		var player = Make("Player");
		player.AddComponent<SpriteRenderer>();
		var alien = player.AddComponent<AlienMove>();
		alien.monsters = forms;
		alien.background = Make("Background").AddComponent<Image>();
		alien.Evolution_Effect = effect;
		alien.Evolution1_sound = new AudioClip("Evolution1_sound");
		alien.Evolution2_sound = new AudioClip("Evolution2_sound");
		alien.boil_sound = new AudioClip("boil_sound");
		alien.yahoo_sound = new AudioClip("yahoo_sound");
		alien.MyGameController = controller;
		
		var list = Make("DNAFood_List").AddComponent<DNAFood_List>();
		// An empty list, which FeedTests reads back as the queue of foods that are out, oldest
		// first.
		list.Foods = new List<GameObject>();
		list.player = player;
		
		var diary = Make("Diary");
		var pages = diary.AddComponent<AEHome_Diary>();
		pages.alienImgs = forms;
		pages.TitleText = Label("TitleText", diary);
		pages.Description = Label("Description", diary);
		pages.Alien_img = Make("Alien_img", diary).AddComponent<Image>();
		// Diary and DescriptionEvol are built and then hidden; HomeTests finds DescriptionEvol
		// only on a launch without FirstPlay stored.
		diary.SetActive(false);
		var description = Make("DescriptionEvol");
		description.AddComponent<AEHome_DescriptionEvol>();
		game.DescriptionEvol_text = Label("DescriptionEvol_text", description);
		description.SetActive(false);
		
		game.Diary = diary;
		game.DescriptionEvol = description;
		// Its fillAmount is the evolution progress that the tests read through Fill().
		game.Progress_fill = Make("Progress_fill").AddComponent<Image>();
		game.DNA_Show = Label("DNA_Show");
		game.DNA_require_text = Label("DNA_require_text");
		game.Player = player;
		game.DNAFood_List = list.gameObject;
		game.DNA_feed = feed.gameObject;
		game.DNA_feed_new = feedNew.gameObject;
		// Its Play prints "sound FeedDNA_sound", the first line that FeedTests expects after each
		// feed.
		game.FeedDNA_sound = Make("FeedDNA_sound", controller).AddComponent<AudioSource>();
		
		// Looked up by name; FeedTests expects it muted during an evolution and unmuted once the
		// evolution is over.
		Make("BGSoundPlay").AddComponent<AudioSource>();
		Make("DNA_Finger").AddComponent<DNA_Finger>();
		Make("Test_Function").AddComponent<Test_Function>();
	}
	
	//the game-over panel; the rest of the scene, where DNA is earned, is not in these files
	public static void GamePlay () {
		var over = Make("GameOver");
		var buttons = over.AddComponent<GamePlay_ButtonController>();
		buttons.ClickSound = Make("ClickSound", over).AddComponent<AudioSource>();
		buttons.HomeSceneName = "AEHome";
		var overlay = Make("FadeOverlay", over).AddComponent<Image>();
		// The overlay starts clear (alpha 0), and Fading's direction starts at -1, so it stays
		// clear until a button begins a fade.
		overlay.color = new Vector4(0, 0, 0, 0);
		over.AddComponent<Fading>().overlay = overlay;
	}
}

public static class Program {
	static void Main (string[] args) {
		// The prefs come from the file named by the first argument, else PlayerPrefs.txt, and
		// every SetInt or SetString writes the file back.
		PlayerPrefs.Open(args.Length > 0 ? args[0] : "PlayerPrefs.txt");
		Scenes.Register();
		Engine.Load("AEHome");
		// A frame runs after each load, press, move, release and tap, so a command's result is in
		// place before show reads it.
		Engine.Step();
		string line;
		while ((line = Console.ReadLine()) != null) {
			// Splitting on single spaces with empty entries dropped means "wait  2" still gives
			// two words.
			var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			try {
				// The order of the branches matters: load with an unknown name is caught before
				// the branch that loads, and any other line of two or three words falls through to
				// Tap as OBJECT METHOD [ARG].
				if (w.Length == 0) continue;
				else if (w[0] == "wait" && w.Length == 2) Engine.Run(float.Parse(w[1]));
				else if (w[0] == "show") Show();
				else if (w[0] == "pause" || w[0] == "resume") Engine.Pause(w[0] == "pause");
				else if (w[0] == "load" && w.Length == 2 && !Engine.scenes.ContainsKey(w[1])) Console.WriteLine("no scene " + w[1]);
				else if (w[0] == "load" && w.Length == 2) {
					Engine.Load(w[1]);
					Engine.Step();
				}
				else if ((w[0] == "press" || w[0] == "move") && w.Length == 3 || w[0] == "release" && w.Length == 1) {
					//a finger on the screen, in pixels
					Input.Finger(w[0] != "release", w.Length == 1 ? Input.mousePosition : new Vector3(float.Parse(w[1]), float.Parse(w[2]), 0));
					// Release reuses the last position from Input.mousePosition, so only the down
					// flag changes before this frame reads the touch.
					Engine.Step();
				}
				else if (w.Length < 2 || w.Length > 3) Console.WriteLine("unknown command: " + line);
				else Tap(w);
			}
			catch (FormatException) {
				// A bad number in wait, press, move or a tap's argument lands here, and the loop
				// goes on with the next line.
				Console.WriteLine("not a number: " + line);
			}
		}
	}
	
	//a tap on a button that sends METHOD to the object
	static void Tap (string[] w) {
		var target = GameObject.Find(w[0]);
		// An unknown object prints a message, and no frame runs.
		if (target == null) {
			Console.WriteLine("no object " + w[0]);
			return;
		}
		// A third word goes as an int if it parses as one, else as a float: "3" sends 3, "0.5"
		// sends 0.5f, and "x" throws FormatException up to Main.
		if (w.Length == 2) target.SendMessage(w[1]);
		else target.SendMessage(w[1], int.TryParse(w[2], out int n) ? n : float.Parse(w[2]));
		Engine.Step();
	}
	
	//each active object with its position and what it shows
	static void Show () {
		// Rotation is added only when y is turned and scale only when x differs from 1; a null
		// sprite prints as an empty name.
		foreach (var o in Engine.scene.Where(o => o.activeInHierarchy)) {
			string s = o.name + " at " + o.transform.position;
			if (o.transform.eulerAngles.y != 0) s += " turned " + o.transform.eulerAngles;
			if (o.transform.localScale.x != 1) s += " scale " + o.transform.localScale;
			var sprite = o.GetComponent<SpriteRenderer>();
			if (sprite) s += " sprite " + sprite.sprite?.name + " colour " + sprite.color;
			var image = o.GetComponent<Image>();
			if (image) s += " image " + image.sprite?.name + " colour " + image.color + " fill " + image.fillAmount;
			var text = o.GetComponent<Text>();
			if (text) s += " text \"" + text.text + "\"";
			var sound = o.GetComponent<AudioSource>();
			// An AudioSource is only reported when muted, because playback already shows up as
			// printed sound lines.
			if (sound && sound.mute) s += " muted";
			Console.WriteLine(s);
		}
	}
}
