/*
 * Shows the egocentric score as a star image. Every frame it reads
 * ScoreAndRoundTracker.CurrentScore_Ego and puts the matching one of eleven sprites on the Image
 * of ScoreImageBar. The score is built up by PTS_Game_Mechanics, which adds 2, 1 or 0 points per
 * pointing attempt.
 */
using UnityEngine;
using UnityEngine.UI;

public class PTS_Resultscreen : MonoBehaviour
{
    /// <summary>
    /// The sprites are picked by score value, so Star3 appears for a score of 3.
    /// </summary>
    public Sprite Star0;
    public Sprite Star1;
    public Sprite Star2;
    public Sprite Star3;
    public Sprite Star4;
    public Sprite Star5;
    public Sprite Star6;
    public Sprite Star7;
    public Sprite Star8;
    public Sprite Star9;
    public Sprite Star10;

    /// <summary>
    /// This object needs an Image component, because every branch fetches one from it.
    /// </summary>
    public GameObject ScoreImageBar;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The score is polled every frame rather than on change, so a reset shows up on the next
        // frame.
        ShowScoreSprite();
    }

    void ShowScoreSprite()
    {
        // Only scores from 0 to 10 match a branch, so 11 or a negative value leaves the previous
        // sprite showing.
        if (ScoreAndRoundTracker.CurrentScore_Ego == 0)
        {
            ScoreImageBar.GetComponent<Image>().sprite = Star0;
        }

        if (ScoreAndRoundTracker.CurrentScore_Ego == 1)
        {
            ScoreImageBar.GetComponent<Image>().sprite = Star1;
        }
        
        if (ScoreAndRoundTracker.CurrentScore_Ego == 2)
        {
            ScoreImageBar.GetComponent<Image>().sprite = Star2;
        }

        if (ScoreAndRoundTracker.CurrentScore_Ego == 3)
        {
            ScoreImageBar.GetComponent<Image>().sprite = Star3;
        }

        if (ScoreAndRoundTracker.CurrentScore_Ego == 4)
        {
            ScoreImageBar.GetComponent<Image>().sprite = Star4;
        }

        if (ScoreAndRoundTracker.CurrentScore_Ego == 5)
        {
            ScoreImageBar.GetComponent<Image>().sprite = Star5;
        }

        if (ScoreAndRoundTracker.CurrentScore_Ego == 6)
        {
            ScoreImageBar.GetComponent<Image>().sprite = Star6;
        }

        if (ScoreAndRoundTracker.CurrentScore_Ego == 7)
        {
            ScoreImageBar.GetComponent<Image>().sprite = Star7;
        }

        if (ScoreAndRoundTracker.CurrentScore_Ego == 8)
        {
            ScoreImageBar.GetComponent<Image>().sprite = Star8;
        }

        if (ScoreAndRoundTracker.CurrentScore_Ego == 9)
        {
            ScoreImageBar.GetComponent<Image>().sprite = Star9;
        }

        if (ScoreAndRoundTracker.CurrentScore_Ego == 10)
        {
            ScoreImageBar.GetComponent<Image>().sprite = Star10;
        }
    }
}
