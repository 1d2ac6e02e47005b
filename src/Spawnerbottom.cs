/*
 * Spawns a balloon at this object's position every few seconds, chosen at random from the baloons
 * array.
 */
using UnityEngine;

public class Spawnerbottom : MonoBehaviour {
	
	public GameObject[] baloons;

	public float spawnTime = 5f;	
	public float spawnDelay = 3f;	
	
	// Use this for initialization
	void Start () {
	
		// The first spawn comes after spawnDelay seconds (3), then one every spawnTime seconds
		// (5).
		InvokeRepeating ("Spawn", spawnDelay, spawnTime);
			 
		
	}
	

	void Spawn(){
		
		// With integers, Range excludes the upper bound, so the index runs from 0 to Length - 1.
		int balonsIndex = Random.Range (0, baloons.Length);
		Instantiate (baloons[balonsIndex], transform.position, transform.rotation);
		Deleteclone ();

	}
	

	
	void Deleteclone(){
		foreach(GameObject obj in GameObject.FindGameObjectsWithTag("Nota"))
		{if(obj.tag == "Nota")
			Destroy(obj,8f);
		}

	}
	
}
