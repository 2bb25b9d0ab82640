using UnityEngine;

public class ball : MonoBehaviour {
	public bool start; // Gui_Start: the run is on
	public bool m;     // set with start; cleared once the ball is back where it started
	public bool end;   // the level is finished
	public Stars stars;
	private Vector3 home;
	// Use this for initialization
	void Start () {
		home = transform.position;
	}
	// Update is called once per frame
	void Update () {
		// Until let go the ball holds still where it stands.
		rigidbody2D.isKinematic = !start;
		// Stopped: back to the start, at rest, and the count begins again.
		if (!start && m) {
			m = false;
			transform.position = home;
			rigidbody2D.velocity = Vector2.zero;
			stars.kills = 0;
		}
		end = stars.end;
	}

	void OnTriggerEnter2D (Collider2D other)
	{
		// A beam the ball flies into is knocked out and counted.
		if (other.gameObject.name.StartsWith ("балка_")) {
			other.gameObject.SetActive (false);
			stars.kills++;
		}
	}
}
