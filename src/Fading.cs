using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fades the full-screen overlay toward opaque (direction 1) or clear (-1) at fadeSpeed, in alpha
/// per second.
/// </summary>
public class Fading : MonoBehaviour {
	//overlay
	public Image overlay;
	public float fadeSpeed = 0.8f;
	
	private int fadeDir = -1;
	
	// Update is called once per frame
	void Update () {
		Vector4 color = overlay.color;
		color.w = Mathf.Clamp01(color.w + fadeDir * fadeSpeed * Time.deltaTime);
		overlay.color = color;
	}
	
	/// Returns how long a whole fade takes.
	public float BeginFade(int direction) {
		fadeDir = direction;
		return 1f / fadeSpeed;
	}
}
