using UnityEngine;

/// <summary>
/// The DescriptionEvol panel's opening: it grows from nothing to full size, eased the way AlienMove
/// eases its colours.
/// </summary>
public class AEHome_DescriptionEvol : MonoBehaviour {
	//grow
	private bool isGrow;
	
	// Update is called once per frame
	void Update () {
		if(isGrow) {
			if(Vector3.Distance(transform.localScale,new Vector3(1,1,1)) < 0.01f) {
				isGrow = false;
				transform.localScale = new Vector3(1,1,1);
			}
			else {
				transform.localScale = Vector3.Lerp(transform.localScale,new Vector3(1,1,1),3f * Time.deltaTime);
			}
		}
	}
	
	void RunAnimationStart() {
		transform.localScale = Vector3.zero;
		isGrow = true;
	}
}
