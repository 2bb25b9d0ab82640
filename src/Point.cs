/*
 * Spawns a copy of point at the clicked world position while the ball is not launched, and removes
 * it and clears both flags when the button is released.
 */
using UnityEngine;

public class Point : MonoBehaviour {
	public GameObject point;
	private GameObject marker;
	public ball ball;
	public bool m;
	public bool stop;
	public int b;
	// Use this for initialization
	void Start (){}
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown (0) && !ball.start) {
				m = true;
				marker = (GameObject)Instantiate (point);
				marker.transform.position = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		}				
		if (Input.GetMouseButtonUp (0)) {
				Destroy (marker , 0.01f);
				m = false;
				stop = false;
		}
	}
}
