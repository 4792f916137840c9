/*
 * A food object that stays still until SetTarget names the player. It then eases toward the player
 * each frame by 3 × deltaTime of the gap. Within 0.6 units it plays its sound, leaves a two-second
 * effect and destroys itself.
 */
using UnityEngine;

public class DNAFeed : MonoBehaviour {
	public GameObject effect;
	public AudioClip sound;
	
	private GameObject player;
	private Vector3 target;
	
	private bool isActive;
	
	// Update is called once per frame
	void Update () {
		if(isActive) {
			target = player.transform.position;
			if(Vector3.Distance(transform.position,target) < 0.6f) {
				AudioSource.PlayClipAtPoint(sound,transform.position);
				GameObject temp = (GameObject)Instantiate(effect,transform.position,effect.transform.rotation);
				Destroy(temp,2f);
				
				Destroy(gameObject);
			}
			else {
				transform.position = Vector3.Lerp(transform.position,target,3 * Time.deltaTime);
			}
		}
	}
	
	void SetTarget(GameObject temp) {
		player = temp;
		isActive = true;
	}
}
