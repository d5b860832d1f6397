/*
 * Score singleton that counts points and shows them as "user:enemy". When either side reaches
 * maxScore, it calls Game.Complete.
 */
using UnityEngine;

public class ScoreScript : MonoBehaviour 
{ 
	private static ScoreScript _instance;
    [HideInInspector]
	public int userScore, enemyScore;
    public TextMesh text;
    
    public int maxScore = 2;
    
	public static ScoreScript Instance
	{
		get{return _instance;}
	}

	public void Awake()
	{
		_instance = this;
		
		text.text = userScore + ":" + enemyScore;
        // The level's value replaces the inspector default of 2.
        maxScore = LevelMaster.InitializeGameLevel(MApplication.instance.currentLevel);
	}

	public void ApplyScore(bool toUser)
	{
		if (toUser)
			userScore++;
		else
			enemyScore++;

        text.text = userScore + ":" + enemyScore;

        // Each conceded point costs one star: 0 conceded gives 3, 2 gives 1, and 3 or more give 0.
        int stars = Mathf.Max(0, 3 - enemyScore);
		if(userScore.Equals(maxScore))
            Game.Complete(true, stars);
		else if(enemyScore.Equals(maxScore))
            Game.Complete(false, 0);
	}
}
