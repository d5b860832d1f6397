/*
 * Maps a level index to the score that ends a match. Index n in 0..7 gives n + 2, so level 3 needs
 * 5 points, and any other index throws.
 */
using UnityEngine;

public static class LevelMaster
{
    private static readonly Difficulty[] diffs = new Difficulty[]
    {
        new Difficulty() { MaxScore = 2 },
        new Difficulty() { MaxScore = 3 },
        new Difficulty() { MaxScore = 4 },
        new Difficulty() { MaxScore = 5 },
        new Difficulty() { MaxScore = 6 },
        new Difficulty() { MaxScore = 7 },
        new Difficulty() { MaxScore = 8 },
        new Difficulty() { MaxScore = 9 }
    };

    public static int InitializeGameLevel(int difficulty)
    {
        // getStars reads the level's saved star count, and stores 0 if none is saved yet.
        var stars = MApplication.instance.profile.getStars(difficulty);
        return diffs[difficulty].MaxScore;
    }

    private class Difficulty
    {
        public int MaxScore { get; set; }
    }
}
