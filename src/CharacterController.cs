/*
 * Player character singleton that serves the ball and hits it back. Pitch starts the serve through
 * BallScript and sets isPitched. SetForce stores a hit force, which OnCollisionEnter2D then
 * applies to the ball at most once per half second, with a sound and an animation. Prepare, called
 * by PartScript after each point, rearms the serve: the next first hit plays "Pitch" and later
 * hits play "High".
 */
using System;
using UnityEngine;

public class CharacterController : MonoBehaviour 
{
    public Boolean isPitching = true;

    [HideInInspector]
    public Boolean isPitched = false;

	public Boolean isGirl;

    AudioSource audio;

	private static CharacterController _instance;

	public static CharacterController Instance
	{
		get{return _instance;}
	}

	public Animator animator;

	public void Awake()
	{
		_instance = this;
        isPitching = true;

        animator.SetBool("Prepare", true);
	}

	public void Start()
	{
		if(isGirl)
			audio = GameObject.Find("haa_girl").audio;
		else
			audio = GameObject.Find("haa_boy").audio;
	}

	public void Pitch()
	{
		BallScript.Instance.Pitch();
        isPitched = true;

        animator.SetBool("Prepare", false);
	}

	private Boolean isSetted;
	private Vector2 force;

	public void SetForce(Vector2 force)
	{
		isSetted=true;
		this.force = force;
	}

    public void Prepare()
    {
        isPitched = false;
        isPitching = true;
        animator.SetBool("Prepare", true);
    }

	private Boolean collided;

	public void OnCollisionEnter2D(Collision2D coll)
	{
		// Hits count only after a pitch and a SetForce call. isSetted is only ever set to true in
		// this class, so every later hit reuses the most recent force.
		if(!isPitched || !isSetted || collided)
			return;

		collided=true;
		// Invoke finds the method by its string name, so renaming uncollided or normal silently
		// stops the callback.
		Invoke("uncollided", .5f);
        setAnimation();

        PartScript.isUserLastTouch = true;
		BallScript.Instance.rigidbody2D.AddForce(force);
		audio.Play();
	}

	private void uncollided()
	{
		collided=false;
	}

    private void setAnimation()
    {
        if (isPitching)
        {
            animator.SetBool("Pitch", true);
            Invoke("normal", 1f);
            isPitching = false;
        }
        else
        {
            // normal runs first so that flags left from an earlier hit are cleared before High is
            // raised.
            normal();
            animator.SetBool("High", true);
            Invoke("normal", 1f);
        }
    }

    private void normal()
    {
        animator.SetBool("Pitch", false);
        animator.SetBool("Prepare", false);

        animator.SetBool("High", false);
        animator.SetBool("Low", false);
    }

	public void OnDestroy()
	{
		_instance = null;
	}

}
