/*
 * Moves the alien sprite and plays its evolution sequence. Normally the alien wanders between
 * random points in the play area or chases the food it was last pointed at, turning around the Y
 * axis to face its heading. The Evolution message switches it to walking to the origin while a
 * coroutine fades the player and background to black, swaps the sprite and fades back. The
 * coroutine then hands control back to the controller through ActiveFeed and ShowDescriptionEvol.
 * Color fades run in Update, driven by pairs of target colors and flags.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


public class AlienMove : MonoBehaviour {
	public Sprite[] monsters;
	
	//image BG
	public Image background;

	/// <summary>
	/// Wander speed in units per second. Chasing food raises it to 2 until the next random target
	/// is picked.
	/// </summary>
	private float speed = 0.8f;
	
	private GameObject targetFood;
	private Vector3 target;
	
	//evolution
	public AudioClip Evolution1_sound;
	public AudioClip Evolution2_sound;
	public AudioClip boil_sound;
	public AudioClip yahoo_sound;
	
	public GameObject Evolution_Effect;
	public GameObject MyGameController;
	
	//index model
	private int indexMonster;
	
	//status
	private bool isActiveMove;
	private bool isActiveEvolution;
	
	//change color background
	private Vector4 targetColorBackground;
	private bool isChangeColorBackground;
	
	//change color player
	private Vector4 targetColorPlayer;
	private bool isChangeColorPlayer;
	
	//jiggle
	private bool isJiggle;
	private float jiggleTime;

	// Use this for initialization
	void Awake () {
	}
	
	void Start () {
		isActiveMove = true;
		
		//model
		indexMonster = PlayerPrefs.GetInt("NowAlien");
		// The sprite index comes from the saved stage, so monsters needs an entry for every stage.
		gameObject.GetComponent<SpriteRenderer>().sprite = monsters[indexMonster];
	}
	
	// Update is called once per frame
	void Update () {
		
		if(isActiveMove) {
			Jiggle();
		
			// Coming within 0.1 of the target picks a new random point with x between -3 and 3.3
			// and y between -5 and 5, and drops back to wander speed.
			if(Vector3.Distance(transform.position,target) < 0.1f) {
				target = new Vector3(Random.Range(-3f,3.3f),Random.Range(-5f,5f),0);
				speed = 0.8f;
				//look at target
				if(target.x > transform.position.x) {
					// A rotation of 180 on Y mirrors the sprite to face right.
					transform.eulerAngles = new Vector3(0,180,0);
				}
				else {
					transform.eulerAngles = new Vector3(0,0,0);
				}
			}
			else {
				// A destroyed food compares equal to null in Unity. After the food is eaten, the
				// alien keeps heading for its last position at chase speed and then goes back to
				// wandering.
				if(targetFood != null) {
					target = targetFood.transform.position;
					//look at target
					if(target.x > transform.position.x) {
						transform.eulerAngles = new Vector3(0,180,0);
					}
					else {
						transform.eulerAngles = new Vector3(0,0,0);
					}
				}
				
				//bit-bit
				transform.position = Vector3.MoveTowards(transform.position,target,speed * Time.deltaTime);
			}
		}
		
		
		if(isActiveEvolution) {
			// During evolution the alien walks to the origin and faces forward once it arrives.
			if(Vector3.Distance(transform.position,Vector3.zero) < 0.1f) {
				
				//face ahead
				transform.eulerAngles = new Vector3(0,0,0);
				
			}
			else {
				if(0 > transform.position.x) {
					transform.eulerAngles = new Vector3(0,180,0);
				}
				else {
					transform.eulerAngles = new Vector3(0,0,0);
				}
				
				//bit-bit
				transform.position = Vector3.MoveTowards(transform.position,Vector3.zero,speed * Time.deltaTime);
			}
		}
		
		if(isChangeColorPlayer) {
			// Lerp by 3 × deltaTime closes a share of the gap each frame. The 0.01 cutoff snaps to
			// the exact color and ends the fade.
			if(Vector4.Distance(gameObject.GetComponent<SpriteRenderer>().color,targetColorPlayer) < 0.01f) {
				isChangeColorPlayer = false;
				gameObject.GetComponent<SpriteRenderer>().color = targetColorPlayer;
			}
			else {
				gameObject.GetComponent<SpriteRenderer>().color = Vector4.Lerp(gameObject.GetComponent<SpriteRenderer>().color,targetColorPlayer,3f * Time.deltaTime);
			}
		}
		
		if(isChangeColorBackground) {
			if(Vector4.Distance(background.color,targetColorBackground) < 0.01f) {
				isChangeColorBackground = false;
				background.color = targetColorBackground;
			}
			else {
				background.color = Vector4.Lerp(background.color,targetColorBackground,3f * Time.deltaTime);
			}
		}
	}
	
	void Jiggle() {
		if(isJiggle) {
			transform.position += new Vector3(Random.Range(-0.13f,0.13f),0,0);
			
			jiggleTime -= Time.deltaTime;
			if(jiggleTime < 0) {
				isJiggle = false;
			}
		}
	}
	
	void ActiveJiggle() {
		isJiggle = true;
		jiggleTime = 0.5f;
	}
	
	void SetTargetFood(GameObject temp) {
		targetFood = temp;
		speed = 2f;
	}
	
	void ChangeColorPlayer(Vector4 temp) {
		targetColorPlayer = temp;
		isChangeColorPlayer = true;
	}
	
	void ChangeColorBackground(Vector4 temp) {
		targetColorBackground = temp;
		isChangeColorBackground = true;
	}
	
	void Evolution(int temp) {
		// Stage indexes of 15 and above start no animation.
		if(temp < 15) {
			StartCoroutine("EvolEffect",temp);
		}
	}
	
	IEnumerator EvolEffect(int indexTemp) {
		//find object mute
		if(GameObject.Find("BGSoundPlay")) {
			GameObject.Find("BGSoundPlay").GetComponent<AudioSource>().mute = true;
		}
		
		isActiveEvolution = true;
		isActiveMove = false;
		
		// Vector4.zero is black with alpha 0, so the player vanishes as the background darkens,
		// and the sprite swap below happens while it is invisible.
		ChangeColorPlayer(Vector4.zero);
		ChangeColorBackground(Vector4.zero);
		// The waits in the sequence add up to 2.5 + 3.5 + 1.5 + 2 + 2 = 11.5 seconds.
		yield return new WaitForSeconds(2.5f);
		
		AudioSource.PlayClipAtPoint(Evolution1_sound,transform.position);
		GameObject temp = (GameObject)Instantiate(Evolution_Effect,Evolution_Effect.transform.position,Evolution_Effect.transform.rotation);
		gameObject.GetComponent<SpriteRenderer>().sprite = monsters[indexTemp];
		
		yield return new WaitForSeconds(3.5f);
		AudioSource.PlayClipAtPoint(Evolution2_sound,transform.position);
		AudioSource.PlayClipAtPoint(boil_sound,transform.position);
		yield return new WaitForSeconds(1.5f);
		//appear
		ChangeColorPlayer(new Vector4(1,1,1,1));
		
		yield return new WaitForSeconds(2f);
		AudioSource.PlayClipAtPoint(yahoo_sound,transform.position);
		yield return new WaitForSeconds(2f);
		ChangeColorBackground(new Vector4(1,1,1,1));
		//set look at
		if(target.x > transform.position.x) {
			transform.eulerAngles = new Vector3(0,180,0);
		}
		else {
			transform.eulerAngles = new Vector3(0,0,0);
		}
		
		//avtive
		isActiveEvolution = false;
		// Setting the target to the current position makes the next Update pick a fresh random
		// target at once.
		target = transform.position;
		isActiveMove = true;
		
		// ActiveFeed runs before ShowDescriptionEvol, so feeding is live again when the popup
		// appears.
		MyGameController.SendMessage("ActiveFeed");
		MyGameController.SendMessage("ShowDescriptionEvol");
		
		//unmute
		if(GameObject.Find("BGSoundPlay")) {
			GameObject.Find("BGSoundPlay").GetComponent<AudioSource>().mute = false;
		}
		
		// Removes the effect object spawned 9 seconds earlier.
		Destroy(temp);
	}
}
