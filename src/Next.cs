/*
 * When the current point enters this trigger with the mouse held and this object above y = -4,
 * saves Start_Stop's level name and loads the Load scene, which opens that level.
 */
using UnityEngine;

public class Next : MonoBehaviour {
  private 	GameObject startStop;
	// Use this for initialization
	void OnTriggerEnter2D(Collider2D other)
	{
		if (Input.GetMouseButton(0) && other ==  startStop.GetComponent<Gui_Start>().point.collider2D) {
						if (transform.position.y > -4 && Input.GetMouseButton(0)) {
								PlayerPrefs.SetString ("level", startStop.GetComponent<Gui_Start> ().level);
								Application.LoadLevel ("Load");
			
						}
		
				}

	}

	void Start () {
	startStop = GameObject.Find("Start_Stop");
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
