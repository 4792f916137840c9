/*
 * Queue of pending food. Each add and each remove points the player at the oldest entry, Foods[0],
 * so adding food keeps the current target and removing the head moves the player on to the next
 * food. RemoveAllFood destroys all entries and empties the list.
 */
using UnityEngine;
using System.Collections.Generic;

public class DNAFood_List : MonoBehaviour {
	public List<GameObject> Foods;
	public GameObject player;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void AddFood(GameObject temp) {
		Foods.Add(temp);
		player.SendMessage("SetTargetFood",Foods[0]);
	}
	
	void RemoveFood(GameObject temp) {
		Foods.Remove(temp);
		if(Foods.Count > 0) {
			player.SendMessage("SetTargetFood",Foods[0]);
		}
	}
	
	void RemoveAllFood() {
		for(int i=0; i<Foods.Count; i++) {
			Destroy(Foods[i]);
		}
		Foods.Clear();
	}
}
