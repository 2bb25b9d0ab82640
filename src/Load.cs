using UnityEngine;

public class Load : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Loads the scene whose name Next saved under "level" before switching here.
		Application.LoadLevel(PlayerPrefs.GetString ("level"));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
