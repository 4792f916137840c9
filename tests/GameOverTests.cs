/*
 * Taps the GamePlay game-over panel's buttons and checks the click sound, the store and
 * leaderboard lines, the fade overlay's alpha and which scene loads once the fade ends.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameOverTests : Game {
	static float Overlay () { return GameObject.Find("FadeOverlay").GetComponent<Image>().color.w; }
	
	[Fact]
	public void RetryFadesOutThenReloadsGamePlay () {
		Launch("GamePlay");
		var over = GameObject.Find("GameOver");
		Tap("GameOver", "GameOver_Retry");
		Assert.Equal(new[] { "sound ClickSound" }, Lines());
		// At fadeSpeed 0.8 a whole fade takes 1 / 0.8 = 1.25 s, so alpha is near 0.8 after 1 s,
		// and by 1.3 s the scene has reloaded with a clear overlay.
		Engine.Run(1);
		Assert.InRange(Overlay(), 0.7f, 0.9f);
		Engine.Run(0.3f);
		Assert.True(over == null);
		Assert.Equal(("GamePlay", 0f), (Application.loadedLevelName, Overlay()));
	}
	
	[Fact]
	public void HomeFadesOutThenLoadsTheStoredHome () {
		Launch("GamePlay", ("FirstPlay", 1), ("TotalDNA", 25));
		Tap("GameOver", "GameOver_Home");
		Engine.Run(1.24f);
		Assert.Equal(1, Overlay());
		Engine.Run(0.1f);
		Assert.Equal(("AEHome", "25"), (Application.loadedLevelName, Text("DNA_Show")));
	}
	
	[Fact]
	public void LeaderboardIsAskedForAfterTheClick () {
		Launch("GamePlay");
		Tap("GameOver", "GameOver_LeaderBoard");
		Assert.Equal(new[] { "sound ClickSound", "leaderboard asked for" }, Lines());
	}
	
	[Fact]
	public void RateAndMoreGamesOpenTheStore () {
		Launch("GamePlay");
		Tap("GameOver", "GameOver_Rate");
		Tap("GameOver", "GameOver_MoreGame");
		Assert.Equal(new[] { "sound ClickSound", "OpenURL market://details?id=com.Company.ProductName", "sound ClickSound", "OpenURL market://search?q=pub:alreVan" }, Lines());
	}
}
