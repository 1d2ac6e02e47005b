/*
 * Clicking this object plays its sound, tints it a random opaque color and loads build scene 3;
 * releasing the mouse restores the color saved in Start.
 */
using UnityEngine;

public class Toscene3 : MonoBehaviour {
	private Color initialColor;

	void Start () {
		// Captured once so OnMouseUp can undo the random tint.
		initialColor = GetComponent<Renderer>().material.color;
		Random.seed = (int)Time.time;
	}

	void Update () {
		
	}

	void OnMouseDown () {
		GetComponent<AudioSource>().Play ();

		float r = Random.Range(0f, 1f);
		float g = Random.Range(0f, 1f);
		float b = Random.Range(0f, 1f);
		
		Color newColor = new Color(r, g, b, 1f);
		
		GetComponent<Renderer>().material.color = newColor;
		
		// Loads by build index, so this scene must stay at index 3 in the build settings.
		Application.LoadLevel(3);
        SceneManager.ShowAd();
	}

	void OnMouseUp () {
		GetComponent<Renderer>().material.color = initialColor;
	}
}
