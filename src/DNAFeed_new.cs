/*
 * Food that drifts to a random spot, can be dragged by touch, and is eaten once it comes within
 * 0.6 units of the player. Eating reports to the objects named DNAFood_List and MyGameController,
 * which drop it from the queue and credit its DNA. It then plays effects and sounds, makes the
 * player jiggle and destroys itself.
 */
using UnityEngine;

public class DNAFeed_new : MonoBehaviour {
	public GameObject effect1;
	public GameObject effect2;
	public AudioClip sound1;
	public AudioClip sound2;
	
	private GameObject player;
	private Vector3 target;
	
	private bool isActive;
	
	// Use this for initialization
	void Start () {
		isActive = true;
		// Both y bounds are ints, so the int overload is used and y is a whole number from -5 to
		// 4, while x is a float.
		target = new Vector3(Random.Range(-3,3.3f),Random.Range(-5,5),0);
	}
	
	// Update is called once per frame
	void Update () {
		if(isActive) {
			CheckEat();
			
			//move
			if(Vector3.Distance(transform.position,target) < 0.6f) {
				
			}
			else {
				transform.position = Vector3.Lerp(transform.position,target,3 * Time.deltaTime);
			}
		}
	}
	
	void CheckEat() {
		// Needs player set by SetTarget, which the controller sends right after spawning, before
		// the first Update.
		if(Vector3.Distance(transform.position,player.transform.position) < 0.6f) {
			//message to mygamecontroller
			GameObject.Find("DNAFood_List").SendMessage("RemoveFood",gameObject);
			GameObject.Find("MyGameController").SendMessage("EatDNA");
			
			//effect Instantiate
			GameObject temp1 = (GameObject)Instantiate(effect1,player.transform.position,effect1.transform.rotation);
			GameObject temp2 = (GameObject)Instantiate(effect2,player.transform.position,effect2.transform.rotation);
			Destroy(temp1,2f);
			Destroy(temp2,2f);
			
			//play sound
			AudioSource.PlayClipAtPoint(sound1,transform.position);
			AudioSource.PlayClipAtPoint(sound2,transform.position);
			
			//jiggle
			player.SendMessage("ActiveJiggle");
			
			//destory
			Destroy(gameObject);
		}
	}
	
	void OnMouseDown() {
		if(Input.GetMouseButton(0)) {
			MoveByFinger();
		}
		
	}
	
	void OnMouseDrag() {
		if(Input.GetMouseButton(0)) {
			MoveByFinger();
		}
	}
	
	void MoveByFinger() {
		if(Input.touchCount > 0) {
			Touch touch = Input.GetTouch(0);
			
			// The food is dragged only on frames where the first touch moved. The point is clamped
			// to the same box that the wander targets use.
			if(touch.phase == TouchPhase.Moved && touch.phase != TouchPhase.Stationary) {
				Vector3 valueTemp = Camera.main.ScreenToWorldPoint(new Vector3(touch.position.x,touch.position.y,0));
				valueTemp.z = 0;
				
				if(valueTemp.x < -3) {
					valueTemp.x = -3;
				}
				else if(valueTemp.x > 3.3f) {
					valueTemp.x = 3.3f;
				}
				
				if(valueTemp.y > 5) {
					valueTemp.y = 5;
				}
				else if(valueTemp.y < -5) {
					valueTemp.y = -5;
				}
				
				target = valueTemp;
				
				// A step of 100 × deltaTime is about 1.7 units per frame at 60 frames per second.
				transform.position = Vector3.MoveTowards(transform.position, target,Time.deltaTime * 100);
			}
		}
	}
	
	void SetTarget(GameObject temp) {
		player = temp;
		isActive = true;
	}
}
