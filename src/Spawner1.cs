/*
 * Reacts to both hover and press with the same steps: it spawns the fisek prefab two units above
 * itself, tints itself a random colour, plays a sound and punches its scale. Leaving the object or
 * releasing the press restores the colour saved in Start. Escape returns to the scene named
 * "0Beginingscene".
 */
using UnityEngine;

public class Spawner1 : MonoBehaviour {
	
	private Color initialColor;
	public GameObject fisek;
	public AudioClip sound;
	
	
	// Use this for initialization
	void Start () {
		initialColor = GetComponent<Renderer>().material.color;
		Random.seed = (int)Time.time;
		iTween.Init (gameObject);


	
	}
	
	// Update is called once per frame
	void Update () {
	
	
	//Gettin back to menu
		if (Input.GetKeyDown(KeyCode.Escape))
		{
		Application.LoadLevel("0Beginingscene");
			
		}
	
	}
	
	void Spawn(){
		Invoke("SpawnObject", 2);
		// The copy keeps this object's x, is raised by 2 on y and sits at z 0.
		Instantiate(fisek,new Vector3(transform.position.x,transform.position.y+2f,0), Quaternion.identity);
		
	}
	
	/// <summary>
	/// Hovering and pressing share these steps, so on a device with a mouse, a click that follows a
	/// hover spawns two prefabs.
	/// </summary>
	void OnMouseEnter(){
		Spawn ();
		float r = Random.Range(0f,1f);
		float g = Random.Range(0f,1f);
		float b = Random.Range(0f,1f);
		Color color = new Color(r, g, b, 1f);
		GetComponent<Renderer>().material.color = color; 
		
		// The sound plays at (0, 0, -10) rather than at this object's position.
		AudioSource.PlayClipAtPoint(sound, new Vector3 (0,0,-10f));
		iTween.PunchScale(gameObject, new Vector3 (0.2f,0.2f,0f),0.3f);
		
	}
	
	
	void OnMouseDown(){
		Spawn ();
		float r = Random.Range(0f,1f);
		float g = Random.Range(0f,1f);
		float b = Random.Range(0f,1f);
		Color color = new Color(r, g, b, 1f);
		GetComponent<Renderer>().material.color = color; 
		
		AudioSource.PlayClipAtPoint(sound, new Vector3 (0,0,-10f));
		iTween.PunchScale(gameObject, new Vector3 (0.2f,0.2f,0f),0.3f);
	
	}
	
	
	
	void OnMouseUp(){
		GetComponent<Renderer>().material.color = initialColor;
		
	}
	
	void OnMouseExit(){
		
		GetComponent<Renderer>().material.color = initialColor;
		
	}
	
}
