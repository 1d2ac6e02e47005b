using UnityEngine;

public class Screensleep : MonoBehaviour {


	// Use this for initialization
	void Start () {
	    // -1 means never sleep; the setting is global and outlives this scene.
	    Screen.sleepTimeout = -1;	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
