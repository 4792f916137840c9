/*
 * Checks the home scene on first and later launches: the description panel, the labels and fill
 * built from stored prefs, the diary's paging, the pause hook and Test_Function's log line. Every
 * test starts from the prefs that Launch cleared and set.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HomeTests : Game {
	[Fact]
	public void FirstLaunchOpensTheGrowingDescriptionOnlyOnce () {
		Launch("AEHome", ("TotalDNA", 40));
		var panel = GameObject.Find("DescriptionEvol");
		Assert.Equal(0, panel.transform.localScale.x);
		// Each frame closes 6% of the gap (3 × 0.02) and snaps to 1 once closer than 0.01, which
		// takes about 83 frames, about 1.7 s, from scale 0.
		Engine.Run(2);
		Assert.Equal(1, panel.transform.localScale.x);
		Assert.StartsWith("Where are the long trip", Text("DescriptionEvol_text"));
		Assert.Equal(1, PlayerPrefs.GetInt("FirstPlay"));
		Assert.NotEqual("", PlayerPrefs.GetString("MyDate"));
		Assert.Equal(("40", "1", 0f), (Text("DNA_Show"), Text("DNA_require_text"), Fill()));
		
		// A second load in the same run, with FirstPlay now stored, shows no panel.
		Engine.Load("AEHome");
		Engine.Step();
		Assert.Null(GameObject.Find("DescriptionEvol"));
	}
	
	[Fact]
	public void LaterLaunchStartsFromStoredProgress () {
		Launch("AEHome", ("FirstPlay", 1), ("NowAlien", 3), ("NowDNA", 160), ("TotalDNA", 40));
		Assert.Null(GameObject.Find("DescriptionEvol"));
		// At NowAlien 3, 160 stored DNA fill half the bar, and the require text shows 4.
		Assert.Equal(("4", 0.5f, "40"), (Text("DNA_require_text"), Fill(), Text("DNA_Show")));
		Assert.Equal("Form3", GameObject.Find("Player").GetComponent<SpriteRenderer>().sprite.name);
	}
	
	[Fact]
	public void DescriptionCloses () {
		Launch("AEHome");
		Tap("MyGameController", "CloseDescriptionEvol");
		Assert.Null(GameObject.Find("DescriptionEvol"));
	}
	
	[Fact]
	public void DiaryOpensAtTheStoredFormLocksLaterOnesAndWrapsBothWays () {
		Launch("AEHome", ("FirstPlay", 1), ("NowAlien", 1));
		Tap("MyGameController", "ShowDiary");
		// Page checks the title, the sprite, the image's red channel (1 for an unlocked form, 0
		// for a locked one) and the start of the text.
		Page("LEVEL 2", "Form1", 1, "My first evolution");
		Tap("MyGameController", "DiaryNextPage");
		Page("LEVEL 3", "Form2", 0, "????");
		Tap("MyGameController", "DiaryBackPage");
		Tap("MyGameController", "DiaryBackPage");
		Page("LEVEL 1", "Form0", 1, "Where are the long trip");
		// Going back from level 1 wraps to level 15, and going forward from 15 wraps to 1.
		Tap("MyGameController", "DiaryBackPage");
		Page("LEVEL 15", "Form14", 0, "????");
		Tap("MyGameController", "DiaryNextPage");
		Page("LEVEL 1", "Form0", 1, "Where are the long trip");
		Tap("MyGameController", "CloseDiary");
		Assert.Null(GameObject.Find("Diary"));
	}
	
	static void Page (string title, string sprite, float shade, string text) {
		var image = GameObject.Find("Alien_img").GetComponent<Image>();
		Assert.Equal((title, sprite, shade), (Text("TitleText"), image.sprite.name, image.color.x));
		Assert.StartsWith(text, Text("Description"));
	}
	
	[Fact]
	public void PauseSavesTheTimeAndResumeDoesNot () {
		Launch("AEHome", ("FirstPlay", 1));
		PlayerPrefs.SetString("MyDate", "then");
		// Pause(false) is a resume and leaves MyDate alone, while Pause(true) stores a new value.
		Engine.Pause(false);
		Assert.Equal("then", PlayerPrefs.GetString("MyDate"));
		Engine.Pause(true);
		Assert.NotEqual("then", PlayerPrefs.GetString("MyDate"));
	}
	
	[Fact]
	public void TestFunctionLogsItsMarker () {
		Launch("AEHome", ("FirstPlay", 1));
		Tap("Test_Function", "KKK");
		Assert.Equal(new[] { "KKKKK" }, Lines());
	}
}
