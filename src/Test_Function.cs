using UnityEngine;

public class Test_Function : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	//test
	public void KKK() {
		// Logs a fixed marker for wiring checks.
		Debug.Log("KKKKK");
	}
}
