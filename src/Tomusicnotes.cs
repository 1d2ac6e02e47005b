/*
 * On press, plays this object's own AudioSource, tints it a random colour, loads the scene
 * "1Pianoscene" and asks SceneManager2 to show its interstitial ad.
 */
using UnityEngine;

public class Tomusicnotes : MonoBehaviour {


	private Color initialColor;

	// Use this for initialization
	void Start () {
		initialColor = GetComponent<Renderer>().material.color;
		Random.seed = (int)Time.time;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseDown () {
		GetComponent<AudioSource>().Play();
		float r = Random.Range(0f,1f);
		float g = Random.Range(0f,1f);
		float b = Random.Range(0f,1f);
		Color color = new Color(r, g, b, 1f);
		GetComponent<Renderer>().material.color = color;  	
		Application.LoadLevel("1Pianoscene");
		// The ad shows only if it has loaded and SceneManager2.showAd is still 0, so it shows at
		// most once per run.
		SceneManager2.ShowAd();
	}
	void OnMouseUp(){
		GetComponent<Renderer>().material.color = initialColor;
	}
}
