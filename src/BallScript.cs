/*
 * Singleton ball controller. Awake records the spawn point. Pitch turns gravity on and pushes the
 * ball up and slightly left. ResetBall stops the ball, puts it back at the spawn point and sets
 * UserInputScript.isValid to true.
 */
using UnityEngine;

public class BallScript : MonoBehaviour 
{
    private static BallScript _instance;

    private Vector3 startPosition;

    public static BallScript Instance
    {
        get{return _instance;}
    }

	public void Awake()
	{
        _instance = this;
        startPosition = transform.position;
	}
	
	public void Pitch()
	{
        rigidbody2D.gravityScale = 1;
		rigidbody2D.AddForce(new Vector2(-20, 450));
	}

    public void ResetBall()
    {
        rigidbody2D.gravityScale = 0;
        rigidbody2D.velocity = Vector2.zero;
        rigidbody2D.fixedAngle = true;
        rigidbody2D.fixedAngle = false;
        transform.position = startPosition;
        UserInputScript.isValid = true;
    }

    public void OnDestroy()
    {
        _instance = null;
    }
}
