using UnityEngine;

public class Menu : MonoBehaviour {
	public string namee;
	
	void OnGUI()
	{
		// The rect's corner, not its centre, sits at mid-screen, so the button hangs right and
		// down.
		if (GUI.Button(new Rect (Screen.width / 2, Screen.height / 2, 100, 100), "Play"))
		{
			Application.LoadLevel("levels");
		}
	}
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
