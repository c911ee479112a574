/*
 * Each frame, shows the star sprite matching the current score from ScoreAndRoundTracker.
 */
using UnityEngine;
using UnityEngine.UI;

public class LocalLM_ResultScreen : MonoBehaviour
{

    public Sprite Star0, Star1, Star2, Star3, Star4, Star5, Star6, Star7, Star8, Star9, Star10;
    /// <summary>
    /// Must carry an Image component, which ShowScoreSprite fetches on each match.
    /// </summary>
    public GameObject ScoreImageBar;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        ShowScoreSprite();
    }

    /// <summary>
    /// Scores 0 to 10 each map to one sprite, and any other score leaves the image's current sprite
    /// in place. Example: a score of 3 shows Star3. Running in Update keeps the image in step with
    /// a score that changes while the screen is shown.
    /// </summary>
    private void ShowScoreSprite() 
    {
            if (ScoreAndRoundTracker.CurrentScore_Allo == 0)
            ScoreImageBar.GetComponent<Image>().sprite = Star0;

        if (ScoreAndRoundTracker.CurrentScore_Allo == 1)
            ScoreImageBar.GetComponent<Image>().sprite = Star1;

        if (ScoreAndRoundTracker.CurrentScore_Allo == 2)
            ScoreImageBar.GetComponent<Image>().sprite = Star2;

        if (ScoreAndRoundTracker.CurrentScore_Allo == 3)
            ScoreImageBar.GetComponent<Image>().sprite = Star3;

        if (ScoreAndRoundTracker.CurrentScore_Allo == 4)
            ScoreImageBar.GetComponent<Image>().sprite = Star4;
        
        if (ScoreAndRoundTracker.CurrentScore_Allo == 5)
            ScoreImageBar.GetComponent<Image>().sprite = Star5;
        
        if (ScoreAndRoundTracker.CurrentScore_Allo == 6)
            ScoreImageBar.GetComponent<Image>().sprite = Star6;
        
        if (ScoreAndRoundTracker.CurrentScore_Allo == 7)
            ScoreImageBar.GetComponent<Image>().sprite = Star7;
        
        if (ScoreAndRoundTracker.CurrentScore_Allo == 8)
            ScoreImageBar.GetComponent<Image>().sprite = Star8;
        
        if (ScoreAndRoundTracker.CurrentScore_Allo == 9)
            ScoreImageBar.GetComponent<Image>().sprite = Star9;
        
        if (ScoreAndRoundTracker.CurrentScore_Allo == 10)
            ScoreImageBar.GetComponent<Image>().sprite = Star10;
    }
        
}
