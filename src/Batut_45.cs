/*
 * Redirects the linked ball when any collider enters this trigger: a ball moving right faster than
 * it rises gets an upward kick, and a ball falling faster than it moves sideways gets a rightward
 * kick.
 */
using UnityEngine;

public class Batut_45 : MonoBehaviour {

	public GameObject ball; // ==>>

	void OnTriggerEnter2D (Collider2D other)
	{
		// Velocity (5, 2) takes this branch, (-1, -4) takes the second and (-3, 2) takes neither.
		if (ball.rigidbody2D.velocity.x > 0 && ball.rigidbody2D.velocity.x > ball.rigidbody2D.velocity.y) 
		{
					ball.rigidbody2D.AddForce (new Vector2(0,700),ForceMode2D.Impulse);
					ball.rigidbody2D.velocity = new Vector2 (0, ball.rigidbody2D.velocity.y);
		
		} 
		else if (ball.rigidbody2D.velocity.y < 0 && ball.rigidbody2D.velocity.y < ball.rigidbody2D.velocity.x)
		{
					ball.rigidbody2D.AddForce (new Vector2(1000,100),ForceMode2D.Impulse);
					ball.rigidbody2D.velocity = new Vector2 (ball.rigidbody2D.velocity.x, 0);
		
		}

	}

	void Start () {


	
	}
	
	// Update is called once per frame
	void Update () {
	
	
	}
}
