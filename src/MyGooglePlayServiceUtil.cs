using UnityEngine;

public class MyGooglePlayServiceUtil {
	//leaderboard through Unity's Social API
	public static void ShowLeaderboard() {
		Social.ShowLeaderboardUI();
	}
}
