/*
 * Keeps so hidden while the saved music setting is 1 and shown otherwise, and flips that setting
 * whenever any collider enters this trigger.
 */
using UnityEngine;

public class Music : MonoBehaviour {

	public GameObject so;

	bool on = false;


	void OnTriggerEnter2D(Collider2D other)
	{
		if (on)
		{
			on = true;
			so.SetActive(true);
			PlayerPrefs.SetInt("music", 0);
		}
		else
		{
			so.SetActive(false);
			on = false;
		
			PlayerPrefs.SetInt("music", 1);
		}
	}


	void Start () {


	}
	
	// Update is called once per frame
	void Update () {
		// An unset key reads 0, so so starts out shown.
		if (PlayerPrefs.GetInt("music") == 1)
		{
			on = true;
		}
		else if(PlayerPrefs.GetInt("music") == 0)
		{
			on = false;
		}
		if(on == false)
		{
			so.SetActive(true);
		}
		else
		{
			so.SetActive(false);
		}	



	}
}
