/*
 * On press, plays its own sound, tints itself a random colour, loads the scene at build index 2
 * and asks SceneManager3 to show its interstitial ad.
 */
using UnityEngine;

public class Toscene2 : MonoBehaviour {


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
		Application.LoadLevel(2);
		// The ad shows only once loaded, and only while SceneManager3.showAd is still 0.
		SceneManager3.ShowAd();
	}

	void OnMouseUp(){
		GetComponent<Renderer>().material.color = initialColor;
	}
}
