using UnityEngine;
using System.Collections;

/// <summary>
/// Game-over buttons. Scene loads wait for the Fading fade-out to finish.
/// </summary>
public class GamePlay_ButtonController : MonoBehaviour {
	//sound
	public AudioSource ClickSound;
	
	//Home scene do not set name
	public string HomeSceneName;
	
	
	
	
	
	/// GameOver
	public void GameOver_Retry(){
		//sound click
		ClickSound.Play();
		
		//load scene
		StartCoroutine("LoadScene",Application.loadedLevelName);
	}
	
	public void GameOver_Home() {
		//sound click
		ClickSound.Play();
		
		//load scene
		StartCoroutine("LoadScene",HomeSceneName);
	}
	
	
	public void GameOver_LeaderBoard(){
		//sound click
		ClickSound.Play();
		
		//open leader board
		MyGooglePlayServiceUtil.ShowLeaderboard();
	}
	
	public void GameOver_Rate(){
		//sound
		ClickSound.Play();
		
		//go to rate
		Application.OpenURL(StaticWord.androidMarket);
	}
	
	public void GameOver_MoreGame() {
		//sound click
		ClickSound.Play();
		
		//link more game
		Application.OpenURL("market://search?q=pub:alreVan");
	}
	
	IEnumerator LoadScene(string temp) {
		// BeginFade(1) fades to opaque and returns how long that takes. The scene changes only
		// after that time has passed.
		float waitTime = gameObject.GetComponent<Fading>().BeginFade(1);
		yield return new WaitForSeconds(waitTime);
		
		// Retry reloads the current scene by name.
		Application.LoadLevel(temp);
	}
}
