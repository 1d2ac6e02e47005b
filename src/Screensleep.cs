using UnityEngine;

public class Screensleep : MonoBehaviour {


	// Use this for initialization
	void Start () {
	    // The setting is global and outlives this scene.
	    Screen.sleepTimeout = SleepTimeout.NeverSleep;	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
