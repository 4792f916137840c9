/*
 * Runs the feeding and evolution loop on the home screen. Stage, progress and the DNA pool are
 * stored in PlayerPrefs under NowAlien, NowDNA and TotalDNA; SetInitial loads them and fields
 * mirror them. A feed spends the stage cost from the pool and adds it to progress. When progress
 * reaches the stage threshold, feeding is switched off, the next stage is saved and the player
 * object is told to evolve. The player's evolution coroutine later calls ActiveFeed, which
 * re-enables feeding with the new stage's numbers, and then ShowDescriptionEvol.
 */
using UnityEngine;
using UnityEngine.UI;

public class AEHome_GameController : MonoBehaviour {
	//store
	public GameObject Diary;
	public GameObject DescriptionEvol;
	
	//string description
	public Text DescriptionEvol_text;
	
	//process
	public Image Progress_fill;
	
	//DNA
	private float nowDNA;
	private float evolDNA;
	/// <summary>
	/// Spendable pool as shown on screen. The spawn-on-tap path lowers this copy at once but lowers
	/// the saved TotalDNA only when the food is eaten.
	/// </summary>
	private int totalDNA;
	
	public Text DNA_Show;
	
	//DNA_require
	private int DNA_require;
	public Text DNA_require_text;
	
	//Player
	public GameObject Player;

	//DNAFood_List
	public GameObject DNAFood_List;
	
	//DNA_feed
	public GameObject DNA_feed;
	public GameObject DNA_feed_new;
	
	//sound
	public AudioSource FeedDNA_sound;
	
	//nowMonster
	private int nowMonster;
	
	//isActiveFeed
	private bool isActiveFeed;
	
	//count
	public static int count;
	
	
	void Awake () {
		// Because the field is static, the count is shared by all instances and survives scene
		// reloads.
		count++;
	}
	void Start () {
		SetInitial();
		
	}
	void Update () {}
	
	
	
	/// <summary>
	/// The text is chosen by nowMonster, so after an evolution it describes the newly reached
	/// stage.
	/// </summary>
	void ShowDescriptionEvol() {
		DescriptionEvol.SetActive(true);
		DescriptionEvol.SendMessage("RunAnimationStart");
		
		// These are the same texts as the diary pages and use the same stage index.
		if(nowMonster == 0) {
			DescriptionEvol_text.text = "Where are the long trip and meteor take me? I have to evolve to survive quickly.";	
		}
		else if(nowMonster == 1) {
			DescriptionEvol_text.text = "My first evolution is come from the DNA of low creature. Its make me full of tentacle.";		  		
		}
		else if(nowMonster == 2) {
			DescriptionEvol_text.text = "Now I have something called the mouth. It more convenient for consume.";	
		}
		else if(nowMonster == 3) {
			DescriptionEvol_text.text = "It strange, why did I have a three heads? in spite of creature on Earth do not have three heads yet.";	
		}
		else if(nowMonster == 4) {
			DescriptionEvol_text.text = "The creatures on this planet can fly with the something called wings. It's even more comfortable to walk.";	
		}
		else if(nowMonster == 5) {
			DescriptionEvol_text.text = "My fang can release the poison and easier to hunting.";	
		}
		else if(nowMonster == 6) {
			DescriptionEvol_text.text = "Eating fresh skin creatures on the outside make this body fragile, yet it has a shell to protect.";	
		}
		else if(nowMonster == 7) {
			DescriptionEvol_text.text = "It strange, why I did not have a wing and still has insect legs.";	
		}
		else if(nowMonster == 8) {
			DescriptionEvol_text.text = "The fit of creature DNA make a balance and great elegance shape.";	
		}
		else if(nowMonster == 9) {
			DescriptionEvol_text.text = "I can feel the power and strength of this body. Now, I would have been able to hunt humans.";	
		}
		else if(nowMonster == 10) {
			DescriptionEvol_text.text = "My brain and intellect developed rapidly but my body is stiff. I must be patient.";	
		}
		else if(nowMonster == 11) {
			DescriptionEvol_text.text = "After I come out of the pupa. My body is so close with female human and it is a little weak.";	
		}
		else if(nowMonster == 12) {
			DescriptionEvol_text.text = "In addition to strength, I also have an intelligence. Any creature hardly compare to me.";	
		}
		else if(nowMonster == 13) {
			DescriptionEvol_text.text = "Arg ............ What happens with my body?  ............... Why is it mess out?";	
		}
		else if(nowMonster == 14) {
			DescriptionEvol_text.text = "Finally, the DNA of all creatures is match. My body is now the ultimate creature.";	
		}
	}
	
	void CloseDescriptionEvol() {
		DescriptionEvol.SetActive(false);
	}
	
	void ShowDiary() {
		Diary.SetActive(true);
		// SetIndex must go first because SetDiary draws whatever index the diary holds, so this
		// pair opens the diary on the saved current stage.
		Diary.SendMessage("SetIndex");
		Diary.SendMessage("SetDiary");
	}
	
	void DiaryNextPage() {
		Diary.SendMessage("NextPage");
	}
	
	void DiaryBackPage() {
		Diary.SendMessage("BackPage");
	}
	
	void CloseDiary() {
		Diary.SetActive(false);
	}
	
	void OnApplicationPause (bool paused) {
		// Stores the time the app went to the background as a string formatted by
		// DateTime.ToString.
		if (paused) {
			//save time
			PlayerPrefs.SetString("MyDate",System.DateTime.Now.ToString());
		}
		
	}
	
	void SetInitial() {
		// GetInt returns 0 for a missing key, so the evolution text pops up on the first launch,
		// and the flag stops it from appearing again.
		if(PlayerPrefs.GetInt("FirstPlay") == 0) {
			ShowDescriptionEvol();
			PlayerPrefs.SetInt("FirstPlay",1);	
		}
		
		if(PlayerPrefs.GetString("MyDate") == string.Empty) {
			PlayerPrefs.SetString("MyDate",System.DateTime.Now.ToString());	
		}
		
		
		// Progress must be loaded before SetAllDNAData, whose last-stage branch overwrites it with
		// 1 to pin the bar full.
		nowDNA = PlayerPrefs.GetInt("NowDNA");
		
		//require
		nowMonster = PlayerPrefs.GetInt("NowAlien");
		
		SetAllDNAData();
		
		// Example: stage 2 with 90 saved progress fills 90/180, which is half the bar.
		Progress_fill.fillAmount = nowDNA/evolDNA;
		
		isActiveFeed = true;
		
		//total dNA
		totalDNA = PlayerPrefs.GetInt("TotalDNA");
		DNA_Show.text = totalDNA+"";
	}
	
	/// <summary>
	/// The threshold is 20*(index+1)², so 320 at index 3. The cost per feed is index + 1. Any index
	/// from 14 up takes the else branch and pins fill to 1/1 = full, with a cost of 0.
	/// </summary>
	void SetAllDNAData() {
		if(nowMonster == 0) {
			evolDNA = 20;
			DNA_require = 1;
		}
		
		else if(nowMonster == 1) {
			evolDNA = 80;
			DNA_require = 2;
		}
		else if(nowMonster == 2) {
			evolDNA = 180;
			DNA_require = 3;
		}
		else if(nowMonster == 3) {
			evolDNA = 320;
			DNA_require = 4;
		}
		else if(nowMonster == 4) {
			evolDNA = 500;
			DNA_require = 5;
		}
		else if(nowMonster == 5) {
			evolDNA = 720;
			DNA_require = 6;
		}
		else if(nowMonster == 6) {
			evolDNA = 980;
			DNA_require = 7;
		}
		else if(nowMonster == 7) {
			evolDNA = 1280;
			DNA_require = 8;
		}
		else if(nowMonster == 8) {
			evolDNA = 1620;
			DNA_require = 9;
		}
		else if(nowMonster == 9) {
			evolDNA = 2000;
			DNA_require = 10;
		}
		else if(nowMonster == 10) {
			evolDNA = 2420;
			DNA_require = 11;
		}
		else if(nowMonster == 11) {
			evolDNA = 2880;
			DNA_require = 12;
		}
		else if(nowMonster == 12) {
			evolDNA = 3380;
			DNA_require = 13;
		}
		else if(nowMonster == 13) {
			evolDNA = 3920;
			DNA_require = 14;
		}
		else {
			nowDNA = 1;
			evolDNA = 1;
			DNA_require = 0;
		}
		
		DNA_require_text.text = DNA_require+"";
	}
	
	void FeedDNA_new() {
		// Feeds only while feeding is enabled, the cost is affordable, the stage is below the
		// final stage 14, and at most 15 foods are pending, so the list can reach 16. Only the
		// on-screen pool is lowered here; EatDNA saves the new pool and credits progress when the
		// food reaches the player.
		if(isActiveFeed && totalDNA >= DNA_require && PlayerPrefs.GetInt("NowAlien") != 14 && DNAFood_List.GetComponent<DNAFood_List>().Foods.Count <= 15) {
			//play sound
			FeedDNA_sound.Play();
			
			//sub total
			totalDNA -= DNA_require;
			DNA_Show.text = totalDNA+"";
			
			// The spawned food gets the player as its target and is queued in the food list, which
			// steers the player toward its oldest entry.
			GameObject temp = (GameObject)Instantiate(DNA_feed_new,DNA_feed_new.transform.position,DNA_feed_new.transform.rotation);
			temp.SendMessage("SetTarget",Player);
			
			DNAFood_List.SendMessage("AddFood",temp);
		}
	}
	
	void EatDNA() {
		//total dNA
		int tempDNA = PlayerPrefs.GetInt("TotalDNA");
		tempDNA -= DNA_require;
		PlayerPrefs.SetInt("TotalDNA",tempDNA);
		
		nowDNA += DNA_require;
		PlayerPrefs.SetInt("NowDNA",(int)nowDNA);
		
		Progress_fill.fillAmount = nowDNA/evolDNA;
		
		// Example at stage 0: the threshold is 20 and the cost is 1, so the twentieth eaten food
		// triggers evolution.
		if(nowDNA >= evolDNA) {
			// Uneaten foods are destroyed and the pool is reread from storage. This gives back the
			// cost already taken from the on-screen pool for those foods.
			DNAFood_List.SendMessage("RemoveAllFood");
			totalDNA = PlayerPrefs.GetInt("TotalDNA");
			DNA_Show.text = totalDNA+"";
		
			PlayerPrefs.SetInt("NowDNA",0);
			
			//deactive
			isActiveFeed = false;
			
			nowMonster++;
			// Stage 14 is the last one saved. The Evolution message is still sent with the raised
			// index, and the player ignores 15 and above.
			if(nowMonster <= 14) {
				PlayerPrefs.SetInt("NowAlien",nowMonster);
			}
				
			Player.SendMessage("Evolution",nowMonster);
		}
	}
	
	/// <summary>
	/// Direct feed: the cost is saved and progress is credited at once, and the spawned object only
	/// flies to the player for show.
	/// </summary>
	void FeedDNA() {
		if(isActiveFeed && totalDNA >= DNA_require && PlayerPrefs.GetInt("NowAlien") != 14) {
			//play sound
			FeedDNA_sound.Play();
			
			//sub total
			totalDNA -= DNA_require;
			PlayerPrefs.SetInt("TotalDNA",totalDNA);
			DNA_Show.text = totalDNA+"";
			
			GameObject temp = (GameObject)Instantiate(DNA_feed,DNA_feed.transform.position,DNA_feed.transform.rotation);
			temp.SendMessage("SetTarget",Player);
			
			nowDNA += DNA_require;
			PlayerPrefs.SetInt("NowDNA",(int)nowDNA);
			
			Progress_fill.fillAmount = nowDNA/evolDNA;
			
			// Same threshold handling as EatDNA, but pending foods are not cleared.
			if(nowDNA >= evolDNA) {
				PlayerPrefs.SetInt("NowDNA",0);
				
				//deactive
				isActiveFeed = false;
				
				nowMonster++;
				if(nowMonster <= 14) {
					PlayerPrefs.SetInt("NowAlien",nowMonster);
				}
					
				Player.SendMessage("Evolution",nowMonster);
			}
		}
	}
	
	/// <summary>
	/// Sent by the player after its evolution animation. Progress restarts at 0, and the new
	/// stage's threshold and cost are loaded before the bar is redrawn, so the bar shows empty.
	/// </summary>
	void ActiveFeed() {
		isActiveFeed = true;
		nowDNA = 0;
		
		SetAllDNAData();
		
		Progress_fill.fillAmount = nowDNA/evolDNA;
	}

}
