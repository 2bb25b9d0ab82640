/*
 * Saves the current level name and loads the Load scene when the point collider from Start_Stop's
 * Gui_Start enters this trigger while this object is above y = -4.
 */
using UnityEngine;

public class RestartL : MonoBehaviour {
	private GameObject startStop;
	void OnTriggerEnter2D(Collider2D other){
		if(other == startStop.GetComponent<Gui_Start>().point.collider2D){
			if(transform.position.y > -4f){
				PlayerPrefs.SetString("level" , Application.loadedLevelName);
				Application.LoadLevel("Load");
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
