using UnityEngine;

/// <summary>
/// Follows the held pointer from FixedUpdate. Moving 100 units per second is in practice a snap.
/// </summary>
public class DNA_Finger : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		// z is cleared after ScreenToWorldPoint so the object stays on the 2D plane.
		if(Input.GetMouseButton(0)) {
			Vector3 valueTemp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			valueTemp.z = 0;
			transform.position = Vector3.MoveTowards(transform.position,valueTemp,Time.deltaTime * 100);
		}
	}
}
