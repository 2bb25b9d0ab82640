/*
 * Runs a start/stop button driven by a point object: each mouse press spawns the prefab at the
 * cursor, and when that point enters this object's circle trigger the visible button grows, then
 * the first stay callback after that toggles the run once. Starting sets the ball's start and m
 * flags and swaps the Start graphic for Stop, while stopping clears ball.start and reactivates the
 * balka objects looked up in Start. The flags start, m1 and m are shared across these callbacks.
 * Update hides both buttons and disables the collider once the ball reports its end, and restores
 * them when that clears.
 */
using UnityEngine;
using UnityEngine.UI;
public class Gui_Start : MonoBehaviour {

	/// <summary>
	/// Circle trigger that is turned off while the ball reports its end and turned on again
	/// afterwards.
	/// </summary>
	CircleCollider2D coll;
	public AudioClip myClip;
	/// <summary>
	/// Start overwrites balka1–balka13 with name lookups, filling only as many as b asks for (four
	/// when b matches no case), and the rest keep whatever the Inspector set.
	/// </summary>
	public GameObject prefab, point,Staart, Stop,
		balka1, balka2, balka3, balka4,
		balka5, balka6, balka7, balka8, balka9, balka10,
		balka11, balka12, balka13;
	/// <summary>
	/// Its start, m and end fields are read and written here.
	/// </summary>
	public ball ball ; 
	/// <summary>
	/// Chooses which balka fields Start looks up and which the stop path reactivates, so the two
	/// chains must stay in step.
	/// </summary>
	public int b; // ==>> кол-во балок
    /// <summary>
    /// Next stores this name in the "level" preference before loading the Load scene.
    /// </summary>
    public string level;
	/// <summary>
	/// m records that Update has already handled the ball's current end state, so the hide and
	/// restore steps each run once per change; m1 is a one-shot latch where false arms the stay
	/// handler and true blocks further toggles until the point enters again.
	/// </summary>
	bool m , m1;
	/// <summary>
	/// True while a run is active; it mirrors what this script last wrote to ball.start.
	/// </summary>
	bool start;
    
    // Use this for initialization
    void Start()
    {
    
		// Must be fetched here, before Update can disable it when the ball ends.
		coll = GetComponent<CircleCollider2D>();

		// GameObject.Find returns only active objects with exactly this name, so each balka must
		// be active and named this way when the scene starts, or its field becomes null.
		if (b == 3) {
						balka1 = GameObject.Find("балка_1");
						balka2 = GameObject.Find("балка_2");
						balka3 = GameObject.Find("балка_3");
				} else if (b == 7) {
						balka1 = GameObject.Find("балка_1");
						balka2 = GameObject.Find("балка_2");
						balka3 = GameObject.Find("балка_3");
						balka4 = GameObject.Find("балка_4");
						balka5 = GameObject.Find("балка_5");
						balka6 = GameObject.Find("балка_6");
						balka7 = GameObject.Find("балка_7");
				} else if (b == 5) {
						balka1 = GameObject.Find("балка_1");
						balka2 = GameObject.Find("балка_2");
						balka3 = GameObject.Find("балка_3");
						balka4 = GameObject.Find("балка_4");
						balka5 = GameObject.Find("балка_5");
				} else if (b == 6) {
						balka1 = GameObject.Find("балка_1");
						balka2 = GameObject.Find("балка_2");
						balka3 = GameObject.Find("балка_3");
						balka4 = GameObject.Find("балка_4");
						balka5 = GameObject.Find("балка_5");
						balka6 = GameObject.Find("балка_6");
				} else if (b == 8) {
						balka1 = GameObject.Find("балка_1");
						balka2 = GameObject.Find("балка_2");
						balka3 = GameObject.Find("балка_3");
						balka4 = GameObject.Find("балка_4");
						balka5 = GameObject.Find("балка_5");
						balka6 = GameObject.Find("балка_6");
						balka7 = GameObject.Find("балка_7");
						balka8 = GameObject.Find("балка_8");
				} else if (b == 9) {
						balka1 = GameObject.Find("балка_1");
						balka2 = GameObject.Find("балка_2");
						balka3 = GameObject.Find("балка_3");
						balka4 = GameObject.Find("балка_4");
						balka5 = GameObject.Find("балка_5");
						balka6 = GameObject.Find("балка_6");
						balka7 = GameObject.Find("балка_7");
						balka8 = GameObject.Find("балка_8");
						balka9 = GameObject.Find("балка_9");
				} else if (b == 13) {
						balka1 = GameObject.Find("балка_1");
						balka2 = GameObject.Find("балка_2");
						balka3 = GameObject.Find("балка_3");
						balka4 = GameObject.Find("балка_4");
						balka5 = GameObject.Find("балка_5");
						balka6 = GameObject.Find("балка_6");
						balka7 = GameObject.Find("балка_7");
						balka8 = GameObject.Find("балка_8");
						balka9 = GameObject.Find("балка_9");
						balka10 = GameObject.Find("балка_10");
						balka11 = GameObject.Find("балка_11");
						balka12 = GameObject.Find("балка_12");
						balka13 = GameObject.Find("балка_13");
				} else if (b == 11) {
						balka1 = GameObject.Find("балка_1");
						balka2 = GameObject.Find("балка_2");
						balka3 = GameObject.Find("балка_3");
						balka4 = GameObject.Find("балка_4");
						balka5 = GameObject.Find("балка_5");
						balka6 = GameObject.Find("балка_6");
						balka7 = GameObject.Find("балка_7");
						balka8 = GameObject.Find("балка_8");
						balka9 = GameObject.Find("балка_9");
						balka10 = GameObject.Find("балка_10");
						balka11 = GameObject.Find("балка_11");
						
				} else if (b == 10) {
						balka1 = GameObject.Find("балка_1");
						balka2 = GameObject.Find("балка_2");
						balka3 = GameObject.Find("балка_3");
						balka4 = GameObject.Find("балка_4");
						balka5 = GameObject.Find("балка_5");
						balka6 = GameObject.Find("балка_6");
						balka7 = GameObject.Find("балка_7");
						balka8 = GameObject.Find("балка_8");
						balka9 = GameObject.Find("балка_9");
						balka10 = GameObject.Find("балка_10");
						
				}else if (b == 12) {
						balka1 = GameObject.Find("балка_1");
						balka2 = GameObject.Find("балка_2");
						balka3 = GameObject.Find("балка_3");
						balka4 = GameObject.Find("балка_4");
						balka5 = GameObject.Find("балка_5");
						balka6 = GameObject.Find("балка_6");
						balka7 = GameObject.Find("балка_7");
						balka8 = GameObject.Find("балка_8");
						balka9 = GameObject.Find("балка_9");
						balka10 = GameObject.Find("балка_10");
						balka11 = GameObject.Find("балка_11");
						balka12 = GameObject.Find("балка_12");
						
				} else if (b == 1) {
						balka1 = GameObject.Find("балка_1");
				} else if (b == 2) {
						balka1 = GameObject.Find("балка_1");
						balka2 = GameObject.Find("балка_2");
				} else {
						// Any b not listed, such as 0, 4 or 14, falls here and looks up four.
						balka1 = GameObject.Find("балка_1");
						balka2 = GameObject.Find("балка_2");
						balka3 = GameObject.Find("балка_3");
						balka4 = GameObject.Find("балка_4");
				}
		}
        
    	
    

	/// <summary>
	/// Only the current point counts, and the enlarged button shows which action the next stay will
	/// take.
	/// </summary>
	void OnTriggerEnter2D(Collider2D other)
	{
		
		// Not running: arm the latch and enlarge Start.
		if (start == false  && other == point.collider2D){
			m1 = false;
			Staart.transform.localScale = new Vector3(1.2f, 1.2f);
		}
			
		
		else  if (start && other == point.collider2D ) {
			// Running: arm the latch and enlarge Stop.
			m1 = false;
			Stop.transform.localScale = new Vector3(1.2f, 1.2f);
		}
	}
	/// <summary>
	/// Unity calls this each physics step while the colliders overlap, so m1 limits each entry to a
	/// single toggle.
	/// </summary>
	void OnTriggerStay2D(Collider2D other)
	{
		if (start == false && m1 == false && other == point.collider2D) {

			// Plays through this object's AudioSource only when the saved sound preference is 1;
			// an unset key reads 0.
			if(PlayerPrefs.GetInt("sound") == 1)
			{
						audio.PlayOneShot (myClip);
			}
			// Both flags on the ball are set here, while the stop path below clears only start.
			ball.start = true;
			ball.m = true;
			start = true;
			Staart.SetActive (false);
			Stop.SetActive (true);
			// Restores the scale enlarged on entry.
			Staart.transform.localScale = new Vector3 (1f, 1f);

			// Latches before the point is destroyed 0.3 s later, so stays during that time do
			// nothing.
			m1 = true;
			Destroy (point, 0.3f);
		} 
		else if (start && m1 == false && other == point.collider2D) {
			// Stop path: reverses the swap and scale change made when the run started.
			Stop.transform.localScale = new Vector3 (1f, 1f);
			Staart.SetActive (true);
			Stop.SetActive (false);
			ball.start = false;
			m1 = true;
			Destroy (point, 0.3f);
			// Cleared after the latch so that the next entry of a point starts a new run.
			start = false;
			// Reactivates the same balka fields Start looked up for this b; for example, b = 5
			// touches balka1 through balka5.
			if (b == 3) {
							balka1.SetActive (true);
							balka2.SetActive (true);
							balka3.SetActive (true);
					} else if (b == 7) {
							balka1.SetActive (true);
							balka2.SetActive (true);
							balka3.SetActive (true);
							balka4.SetActive (true);
							balka5.SetActive (true);
							balka6.SetActive (true);
							balka7.SetActive (true);
					} else if (b == 5) {
							balka1.SetActive (true);
							balka2.SetActive (true);
							balka3.SetActive (true);
							balka4.SetActive (true);
							balka5.SetActive (true);
					} else if (b == 6) {
							balka1.SetActive (true);
							balka2.SetActive (true);
							balka3.SetActive (true);
							balka4.SetActive (true);
							balka5.SetActive (true);
							balka6.SetActive (true);
					} else if (b == 8) {
							balka1.SetActive (true);
							balka2.SetActive (true);
							balka3.SetActive (true);
							balka4.SetActive (true);
							balka5.SetActive (true);
							balka6.SetActive (true);
							balka7.SetActive (true);
							balka8.SetActive (true);
					} else if (b == 9) {
							balka1.SetActive (true);
							balka2.SetActive (true);
							balka3.SetActive (true);
							balka4.SetActive (true);
							balka5.SetActive (true);
							balka6.SetActive (true);
							balka7.SetActive (true);
							balka8.SetActive (true);
							balka9.SetActive (true);
					} else if (b == 13) {
							balka1.SetActive (true);
							balka2.SetActive (true);
							balka3.SetActive (true);
							balka4.SetActive (true);
							balka5.SetActive (true);
							balka6.SetActive (true);
							balka7.SetActive (true);
							balka8.SetActive (true);
							balka9.SetActive (true);
							balka10.SetActive (true);
							balka11.SetActive (true);
							balka12.SetActive (true);
							balka13.SetActive (true);
					} else if (b == 11) {
							balka1.SetActive (true);
							balka2.SetActive (true);
							balka3.SetActive (true);
							balka4.SetActive (true);
							balka5.SetActive (true);
							balka6.SetActive (true);
							balka7.SetActive (true);
							balka8.SetActive (true);
							balka9.SetActive (true);
							balka10.SetActive (true);
							balka11.SetActive (true);
							
					} else if (b == 10) {
							balka1.SetActive (true);
							balka2.SetActive (true);
							balka3.SetActive (true);
							balka4.SetActive (true);
							balka5.SetActive (true);
							balka6.SetActive (true);
							balka7.SetActive (true);
							balka8.SetActive (true);
							balka9.SetActive (true);
							balka10.SetActive (true);
							
					}else if (b == 12) {
							balka1.SetActive (true);
							balka2.SetActive (true);
							balka3.SetActive (true);
							balka4.SetActive (true);
							balka5.SetActive (true);
							balka6.SetActive (true);
							balka7.SetActive (true);
							balka8.SetActive (true);
							balka9.SetActive (true);
							balka10.SetActive (true);
							balka11.SetActive (true);
							balka12.SetActive (true);
							
					} else if (b == 1) {
							balka1.SetActive (true);
					} else if (b == 2) {
							balka1.SetActive (true);
							balka2.SetActive (true);
					} else {
							// Any unlisted b reactivates four, matching the default in Start.
							balka1.SetActive (true);
							balka2.SetActive (true);
							balka3.SetActive (true);
							balka4.SetActive (true);
					}
			}
		}
    // Update is called once per frame
    void Update () {
       
		// Each press replaces point with a new instance, so the trigger handlers only compare
		// against the newest one.
		if(Input.GetMouseButtonDown(0))
		{
			point = Instantiate (prefab) as GameObject; //создаем точку
			// Input.mousePosition has z = 0, so the point ends up at the camera's own z.
			point.transform.position = 
				Camera.main.ScreenToWorldPoint (Input.mousePosition);
		}
		if (Input.GetMouseButtonUp(0))
		{
			m1 = true; // при выходе point запускается обратный счетчик на удаление
			
			
			// The released point lingers 0.5 s, and with m1 set it cannot toggle during that time
			// unless it enters the trigger again.
			Destroy (point, 0.5f);
			
		}
		// Edge detection: this block runs once when ball.end turns true, and m stays set until the
		// restore below.
		if (ball.end && m == false)
		{
			m = true;
			Staart.SetActive(false);
			Stop.SetActive(false);
			coll.enabled = false;
			
		}
		else if (!ball.end && m )
		{
			// Runs once when ball.end turns false again: clears the run flag, shows only Start,
			// and makes the collider a trigger again before enabling it.
			m = false;
			start = false;
			Staart.SetActive(true);
			gameObject.collider2D.isTrigger = true;
			coll.enabled = true;
		}
    }

}
