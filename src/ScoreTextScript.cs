/*
 * Floating score text that rises one unit per second, fades from full alpha to zero over fadeTime,
 * then destroys itself.
 */
using UnityEngine;

public class ScoreTextScript : MonoBehaviour {
    public float fadeTime = 1f;
	private float startTime;
	
	void Start () {
		startTime = Time.time;
	}
	
	
	void Update () {
		transform.Translate(0, Time.deltaTime * 1f, 0);
		// Fade out
		float alpha = 1 - (Time.time - startTime) / fadeTime;
		// The colour is forced to white; with fadeTime 1, alpha is 0.5 half a second in.
		GetComponent<TextMesh> ().color = new Color(1f, 1f, 1f, alpha);
		if (alpha <= 0f)
			Destroy (gameObject);
	}
}
