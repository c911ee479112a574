using UnityEngine;

public class Score : MonoBehaviour
{
    /// <summary>
    /// Resets to 0 in the Start of each Score instance; PTS_Game_Mechanics logs this value, but the
    /// points are added to ScoreAndRoundTracker.
    /// </summary>
    public static int CurrentScore;

    // Start is called before the first frame update
    void Start()
    {
        CurrentScore = 0;
    }
}
