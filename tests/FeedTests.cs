/*
 * Drives the home scene's feeding by sending FeedDNA_new and FeedDNA to the controller, then
 * checks the stored prefs, labels, the progress fill, spawned clones and printed sound lines. Each
 * test starts with Launch, which clears the prefs, sets the given ones and runs one frame. Time
 * then moves on through Tap, Engine.Step, Engine.Run or Until. Foods, Player and Feed look their
 * objects up by name on every call, so they follow a relaunched scene. Feed sends its message
 * without running a frame, unlike Tap.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class FeedTests : Game {
	static List<GameObject> Foods () { return GameObject.Find("DNAFood_List").GetComponent<DNAFood_List>().Foods; }
	static Transform Player () { return GameObject.Find("Player").transform; }
	static void Feed () { GameObject.Find("MyGameController").SendMessage("FeedDNA_new"); }
	
	[Fact]
	public void FoodIsChasedAndEatenOldestFirst () {
		// FirstPlay 1 skips the first-launch panel, and each food costs one DNA, so two taps leave
		// 38.
		Launch("AEHome", ("FirstPlay", 1), ("TotalDNA", 40));
		Tap("MyGameController", "FeedDNA_new");
		Tap("MyGameController", "FeedDNA_new");
		Assert.Equal(new[] { "sound FeedDNA_sound", "sound FeedDNA_sound" }, Lines());
		Assert.Equal("38", Text("DNA_Show"));
		GameObject first = Foods()[0], second = Foods()[1];
		Vector3 from = Player().position, food = first.transform.position;
		Engine.Step();
		// After one frame the player has moved toward the oldest food at 2 units a second: 2 ×
		// 0.02 = 0.04 units.
		Assert.True(Vector3.Distance(Player().position, Vector3.MoveTowards(from, food, 2 * Time.deltaTime)) < 0.0001f);
		
		// A destroyed object compares equal to null through Unity's == overload, so this waits up
		// to 10 s for the food to be eaten.
		Until(() => first == null, 10);
		Assert.DoesNotContain(first, Foods());
		Assert.NotNull(GameObject.Find("Eat_effect1(Clone)"));
		Until(() => second == null, 10);
		Assert.Empty(Foods());
		// Two foods add 2 to NowDNA and leave TotalDNA at 38; a fill of 0.1 is 2 of the 20 that
		// the first evolution needs.
		Assert.Equal((38, 2, 0.1f), (PlayerPrefs.GetInt("TotalDNA"), PlayerPrefs.GetInt("NowDNA"), Fill()));
		Assert.Equal(2, Lines().Count(l => l == "sound Eat_sound1"));
		Assert.Equal(2, Lines().Count(l => l == "sound Eat_sound2"));
		Engine.Run(2.1f);
		Assert.Null(GameObject.Find("Eat_effect1(Clone)"));
	}
	
	[Fact]
	public void FeedingRefusesWithTooLittleDNAWithSixteenFoodsOutAndAtTheFinalForm () {
		// Form 14 refuses with require text 0 and a full fill.
		Launch("AEHome", ("FirstPlay", 1), ("TotalDNA", 40), ("NowAlien", 14));
		Feed();
		Assert.Equal((0, "40", "0", 1f), (Foods().Count, Text("DNA_Show"), Text("DNA_require_text"), Fill()));
		// With no TotalDNA stored (0), a feed makes no food and prints nothing.
		Launch("AEHome", ("FirstPlay", 1));
		Feed();
		Assert.Empty(Foods());
		Assert.Empty(Lines());
		Launch("AEHome", ("FirstPlay", 1), ("TotalDNA", 100));
		// Seventeen feeds with 100 DNA stop at 16 foods out, leaving 84.
		for (int i = 0; i < 17; i++) Feed();
		Assert.Equal((16, "84"), (Foods().Count, Text("DNA_Show")));
	}
	
	[Fact]
	public void TheThresholdFoodClearsTheRestAndTheCreatureEvolves () {
		Launch("AEHome", ("FirstPlay", 1), ("TotalDNA", 40), ("NowDNA", 19));
		Feed();
		Feed();
		GameObject second = Foods()[1];
		//parked, so that only the first can reach the threshold
		second.SetActive(false);
		// Waits until NowAlien becomes 1, then runs one more frame, in which the parked food and
		// the list are cleared.
		Until(() => PlayerPrefs.GetInt("NowAlien") == 1, 10);
		Engine.Step();
		Assert.True(second == null);
		Assert.Empty(Foods());
		// DNA_Show reads 39, one more than the 38 left after the two feeds.
		Assert.Equal((0, "39"), (PlayerPrefs.GetInt("NowDNA"), Text("DNA_Show")));
		Assert.True(GameObject.Find("BGSoundPlay").GetComponent<AudioSource>().mute);
		// At 3 s the sprite is Form1 but nearly transparent and Effect1 is on; at 6 s Effect2 and
		// Effect4 are on; 5.6 s later the effect clone is gone and the music is unmuted.
		Engine.Run(3);
		var sprite = Player().GetComponent<SpriteRenderer>();
		Assert.Equal("Form1", sprite.sprite.name);
		Assert.True(sprite.color.w < 0.01f);
		Assert.NotNull(GameObject.Find("Evolution_Effect(Clone)"));
		Assert.Equal((true, false), (GameObject.Find("Effect1") != null, GameObject.Find("Effect2") != null));
		Engine.Run(3);
		Assert.Equal((false, true, true), (GameObject.Find("Effect1") != null, GameObject.Find("Effect2") != null, GameObject.Find("Effect4") != null));
		Engine.Run(5.6f);
		Assert.Null(GameObject.Find("Evolution_Effect(Clone)"));
		Assert.Null(GameObject.Find("Effect2"));
		Assert.False(GameObject.Find("BGSoundPlay").GetComponent<AudioSource>().mute);
		Assert.Equal(new[] { "sound Evolution1_sound", "sound Evolution2_sound", "sound boil_sound", "sound yahoo_sound" }, Lines().Where(l => l.Contains("_sound") && !l.Contains("Eat") && !l.Contains("Feed")));
		Assert.Equal(("2", 0f), (Text("DNA_require_text"), Fill()));
		Assert.StartsWith("My first evolution", Text("DescriptionEvol_text"));
		
		Feed();
		Assert.Equal("37", Text("DNA_Show"));
		Until(() => Foods().Count == 0, 10);
		// One more food leaves the fill at exactly 2/80 (0.025).
		Assert.Equal(2f / 80, Fill());
	}
	
	[Fact]
	public void FormThirteenEvolvesToTheFinalFormWithAFullFill () {
		// At form 13 with NowDNA 3906, one food is enough to reach form 14.
		Launch("AEHome", ("FirstPlay", 1), ("TotalDNA", 40), ("NowAlien", 13), ("NowDNA", 3906));
		Feed();
		Until(() => PlayerPrefs.GetInt("NowAlien") == 14, 10);
		Engine.Run(12);
		Assert.Equal(("Form14", "0", 1f), (Player().GetComponent<SpriteRenderer>().sprite.name, Text("DNA_require_text"), Fill()));
		Feed();
		Assert.Empty(Foods());
	}
	
	[Fact]
	public void OlderFeedChargesAtOnceAndFliesToThePlayer () {
		Launch("AEHome", ("FirstPlay", 1), ("TotalDNA", 40));
		Tap("MyGameController", "FeedDNA");
		// FeedDNA charges at once: TotalDNA 39 and NowDNA 1 right after the tap, before the feed
		// clone arrives and leaves its effect.
		Assert.Equal((39, 1, "39"), (PlayerPrefs.GetInt("TotalDNA"), PlayerPrefs.GetInt("NowDNA"), Text("DNA_Show")));
		var food = GameObject.Find("DNA_feed(Clone)");
		Until(() => food == null, 5);
		Assert.NotNull(GameObject.Find("DNA_feed_effect(Clone)"));
		Assert.Equal(new[] { "sound FeedDNA_sound", "sound DNA_feed_sound" }, Lines());
		
		Launch("AEHome", ("FirstPlay", 1), ("TotalDNA", 40), ("NowDNA", 19));
		Tap("MyGameController", "FeedDNA");
		// At NowDNA 19 the single charge evolves straight away, without waiting for the food to
		// arrive.
		Assert.Equal((1, 0), (PlayerPrefs.GetInt("NowAlien"), PlayerPrefs.GetInt("NowDNA")));
		Assert.True(GameObject.Find("BGSoundPlay").GetComponent<AudioSource>().mute);
	}
	
	[Fact]
	public void CreatureWandersInsideTheBoundsFacingTheWayItGoes () {
		Launch("AEHome", ("FirstPlay", 1));
		float walked = 0;
		// Over 500 frames (10 s) every position stays within x -3 to 3.3 and y -5 to 5, y rotation
		// is 180 when moving right and 0 when moving left, and more than 7 units are walked in
		// total.
		for (int i = 0; i < 500; i++) {
			Vector3 from = Player().position;
			Engine.Step();
			Vector3 to = Player().position;
			walked += Vector3.Distance(from, to);
			Assert.InRange(to.x, -3, 3.3f);
			Assert.InRange(to.y, -5, 5);
			if (to.x != from.x) Assert.Equal(to.x > from.x ? 180 : 0, Player().eulerAngles.y);
		}
		Assert.True(walked > 7);
	}
}
