using UnityEngine;

/// <summary>
/// Persistent singleton holding scores and rounds across scenes, mainly through statics.
/// </summary>
public class ScoreAndRoundTracker : MonoBehaviour
{
    public static int CurrentRound_Ego;
    /// <summary>
    /// Starts at 3 but becomes 0 after the first Refresh.
    /// </summary>
    public static int CurrentRound_Allo = 3;

    public static int CurrentScore_Ego;
    public static int CurrentScore_Allo;

    //nog niet in gebruikt
    public static int PTS_Easy_HighScore;
    public static int PTS_Medium_HighScore;
    public static int PTS_Hard_HighScore;

    //nog niet in gebruikt
    public static int LocalLM_Easy_HighScore;
    public static int LocalLM_Medium_HighScore;
    public static int LocalLM_Hard_HighScore;

    //deze methode zorgt dat aan in alle scene dezelfde core en rounds tracker objecten actief blijven.
    public void Awake()
    {
        // If a copy already exists, the new one is destroyed; because the statics are shared, no
        // data is lost.
        DontDestroyOnLoad(this);
        if (FindObjectsOfType(GetType()).Length > 1)
        {
            Destroy(gameObject);
        }
    }

    void Update()
    {

    }

    //Resets the scores and rounds
    public static void Refresh()
    {
        CurrentRound_Ego = 0;
        CurrentRound_Allo = 0;
        CurrentScore_Ego = 0;
        CurrentScore_Allo = 0;
    }
}
