/*
 * Awards one to three stars from the kill count, shows a medal object, plays a delayed sound and
 * saves progress in PlayerPrefs. Three stars end the level at once. Otherwise, once kills reaches
 * OneStar, the level ends after time2 seconds since launch, or when the ball has stopped and more
 * than one second has passed. Setting kills to 0 clears end, which destroys any shown medal on a
 * later frame.
 */
using UnityEngine;
using System.Collections;

public class Stars : MonoBehaviour {
	public AudioClip myClip;
	public int OneStar = 1;
	public int TwoStar = 1;
	public int ThreeStar = 1;
	public float time = 1f;
	public float time2 = 10f;
	public string liv;
	public string lebel;
	private string unlockKey;
	public int kills;
	public int stars;
	public string level;
	public GameObject g;
	public GameObject s;
	public GameObject b;
	public GameObject st;
	private GameObject br;
	private GameObject si;
	private GameObject go;
	public bool bronza;
	public bool silver;
	public bool gold;
	public bool end;
	public ball ball;
	private float runTime;
	public bool m;
	private bool bip;
	// Use this for initialization
	void Start () {
		// Time.timeScale is global, so it also scales Time.deltaTime and therefore runTime.
		Time.timeScale = time;
	}
	public IEnumerator END()
	{
		yield return new WaitForSeconds(1);
		if(PlayerPrefs.GetInt("sound")==1){
			audio.PlayOneShot(myClip);}
	}
	// Update is called once per frame
	void Update () {
		if (ball.start == false) {
				runTime = 0f;
		}
		if (end == false && bronza == true) {
			Destroy (br);
			bronza = false;
		} 
		if (end == false && silver == true) {
			Destroy (si);
			silver = false;
		} 
		if (end == false && gold == true) {
			Destroy (go);
			gold = false;
		} 
		if (kills == 0) {
			end = false;
		}
		// Counts are matched exactly and in order: with all defaults at 1, a count of 1 gives one
		// star, and any other count leaves stars unchanged.
		if (kills == OneStar) {
			stars = 1;
		} else if (kills == TwoStar) {
			stars = 2;
		} else if (kills == ThreeStar) {
			stars = 3;
		}
		if (stars == 3 && end == false) {
			end = true;
				StartCoroutine(END());
			go = (GameObject)Instantiate (g);
			gold = true;		 
			unlockKey = liv + lebel;
			// A three-star result overwrites the saved score without comparing.
			PlayerPrefs.SetInt (level, stars);
			PlayerPrefs.SetInt (unlockKey, 1);
		}
		if (end == false) {
			bip = false;
		}

		if (ball.start == true) {
			// runTime counts seconds since launch and is reset whenever the ball is not launched.
			runTime = runTime + Time.deltaTime;
		}
		if ((runTime >= time2 && end == false && kills >= OneStar) || (end == false && ball.rigidbody2D.velocity.y == 0f && ball.rigidbody2D.velocity.x == 0f && runTime > 1f && kills >= OneStar)) {
			end = true;
				if(stars == 2 && bip == false)
				{
				si = (GameObject)Instantiate (s);
				StartCoroutine(END());
				silver = true;
				unlockKey = liv + lebel;
				// The stored score only rises, so a saved 3 survives a new 2-star finish.
				if (PlayerPrefs.GetInt (level) < 3) {					
						PlayerPrefs.SetInt (level, stars);
						PlayerPrefs.SetInt (unlockKey, 1);
				}
					bip = true;
				} else if (stars == 1 && bip == false) {
						br = (GameObject)Instantiate (b);
						bronza = true;
						StartCoroutine(END());
						if (PlayerPrefs.GetInt (level) < 2) {
							unlockKey = liv + lebel;
							PlayerPrefs.SetInt (level, stars);
							PlayerPrefs.SetInt (unlockKey, 1);
						bip = true;
						}
				}
		}
	}
}
