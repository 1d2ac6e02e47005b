/*
 * Gives a tappable object feedback when pressed: a random tint, a one-shot sound, a scale punch
 * and a new copy of the Songtext prefab. Releasing the press restores the colour saved at start,
 * and each press first removes older objects tagged "Colortext1".
 */
using UnityEngine;

public class Showsongnotes : MonoBehaviour {


	public AudioClip Songsound;
	public Transform Songtext;
	private Color initialColor;
	
	
	// Use this for initialization
	void Start () {
	iTween.Init (gameObject);
		initialColor = GetComponent<Renderer>().material.color;
		// Seeds Unity's global random generator with the whole seconds elapsed since startup.
		Random.seed = (int)Time.time;


	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseDown () {
		float r = Random.Range(0f,1f);
		float g = Random.Range(0f,1f);
		float b = Random.Range(0f,1f);
		Color color = new Color(r, g, b, 1f);
		GetComponent<Renderer>().material.color = color;  	
		// The tag search runs before the Instantiate below, so the copy made on this press is
		// never in it.
		Deleteclone ();
		AudioSource.PlayClipAtPoint(Songsound, new Vector3 (0,0,-10f));
		iTween.PunchScale(gameObject, new Vector3 (0.2f,0.2f,0f),0.3f);
		// The prefab always appears at (0, 0.9, 0), whatever this object's position.
		Instantiate(Songtext,new Vector3 (0,0.9f,0),Quaternion.identity);

	
	}

	void OnMouseUp(){
		GetComponent<Renderer>().material.color = initialColor;
	}
	
	void Deleteclone(){
		foreach(GameObject obj in GameObject.FindGameObjectsWithTag("Colortext1"))
		{if(obj.tag == "Colortext1")
			Destroy(obj,0.01f);
		}
	}
}
