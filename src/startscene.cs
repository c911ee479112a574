/*
 * On scene start, resets time scale, frees the cursor and zeroes scores and rounds.
 */
using UnityEngine;

public class startscene : MonoBehaviour
{
    void Start()
    {
        Time.timeScale = 1;
        Cursor.lockState = CursorLockMode.None;
        Cursor.visible = true;
        ScoreAndRoundTracker.Refresh();
    }
}
