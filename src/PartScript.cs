/*
 * Court region that scores a point when the ball hits it, then rearms the player and resets the
 * ball. A hit on the player's part scores for the opponent, and a hit on an in-bounds opponent
 * part scores for the player. A hit on an out part scores against whoever touched the ball last,
 * read from the static flag that CharacterController and EnemyScript set.
 */
using UnityEngine;

public class PartScript : MonoBehaviour 
{
    public static bool isUserLastTouch;

    public bool isUserPart;
    public bool isOut;

	public void OnCollisionEnter2D(Collision2D coll)
    {
        if (!coll.gameObject.tag.Equals("ball"))
            return;

			if (isUserPart)
			{
				ScoreScript.Instance.ApplyScore(false);
			}
			else
			{
				if (!isOut)
				{
					ScoreScript.Instance.ApplyScore(true);
				}
                else
                {
                    if (isUserLastTouch)
                    {
                        ScoreScript.Instance.ApplyScore(false);
                    }
                    else
                    {
                        ScoreScript.Instance.ApplyScore(true);
                    }
                }
			}

			CharacterController.Instance.Prepare();
			BallScript.Instance.ResetBall();
    }
}
