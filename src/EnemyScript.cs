/*
 * Opponent that returns the ball. A collision with anything at or above its own height pushes the
 * ball with a random force, plays "High" for a second with a sound, and marks the opponent as the
 * last to touch.
 */
using UnityEngine;

public class EnemyScript : MonoBehaviour
{
	public Animator animator;

	public bool isGirl;
	AudioSource audio;

	public void Start()
	{
		if(isGirl)
			audio = GameObject.Find("haa_girl").audio;
		else
			audio = GameObject.Find("haa_boy").audio;
	}

	private void ReturnBall()
	{
		// Random.value lies in [0,1], so x is clamped into [-100,-80] and y into [300,350]. For
		// 0.5, x = -50 becomes -80 and y = 175 becomes 300.
		float x = Mathf.Clamp(-1 * UnityEngine.Random.value*1E2f, -100, -80);
		float y = Mathf.Clamp(UnityEngine.Random.value * 350, 300, 350);

		Vector2 force = new Vector2(x, y);

		animator.SetBool("High", true);
		Invoke("normal", 1f);
		audio.Play();
		BallScript.Instance.rigidbody2D.AddForce(force);
	}

	private void normal()
	{
		animator.SetBool("High", false);
	}

	public void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.transform.position.y >= transform.position.y)
        {
            ReturnBall();
            PartScript.isUserLastTouch = false;
        }

    }
}
