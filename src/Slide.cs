/*
 * Moves this object vertically at 8 units per second while a mouse drag spans more than 2 world
 * units up or down. It clamps y between -12.6015 and 12.7872 and cancels the drag when a bound is
 * hit.
 */
using UnityEngine;

public class Slide : MonoBehaviour {
	private bool m;
	private Vector3 s = Vector3.zero;
	private Vector3 e = Vector3.zero;
	// Use this for initialization
	void Start () {}
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown (0)){
			s = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		}
		if(Input.GetMouseButton (0)){
			// m is set when a bound is hit, so the drag stays cancelled until the button is
			// released.
			if(m == false){
				e = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			}else{
				s = Vector3.zero;
				e = Vector3.zero;
			}
		}
		if(Input.GetMouseButtonUp (0)){
			s = Vector3.zero;
			e = Vector3.zero;
			m = false;
		}
		if(transform.position.y > 12.7872f){
			m = true;
			transform.position = new Vector3(transform.position.x , 12.7872f);
			s = Vector3.zero;
			e = Vector3.zero;
		}
		else if(transform.position.y < -12.6015f){
			m = true;
			transform.position = new Vector3(transform.position.x , -12.6015f);
			s = Vector3.zero;
			e = Vector3.zero;
		}
		// Example: press at y 0 and drag to y 3; since 0 + 2 < 3, the object rises.
		if(s.y + 2f < e.y){
			gameObject.transform.position = new Vector3(gameObject.transform.position.x , transform.position.y + 8f*Time.deltaTime);
		}
		else if(s.y - 2f > e.y){
			gameObject.transform.position = new Vector3(gameObject.transform.position.x , transform.position.y - 8f*Time.deltaTime);
		}
	}
}
