using UnityEngine;

public class Screens : MonoBehaviour {
	public float screenX;
	public float screenY;
	// Use this for initialization
	void Start () {
		// Sizes are read once at start, so a later resize is not reflected here.
		screenX = Screen.width;
		screenY = Screen.height;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
