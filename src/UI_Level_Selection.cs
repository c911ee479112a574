/*
 * Button handlers that record the chosen game type and difficulty in Selector's static fields,
 * which survive scene loads. Type and difficulty are set by separate buttons.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Level_Selection : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    /// <summary>
    /// Clears both choices, whereas reset_Difficulty leaves the chosen scene untouched.
    /// </summary>
    public void resetGameSelection()
    {
        Selector.Current_Scene = "None";
        Debug.Log(Selector.Current_Scene);
        Selector.Current_Difficulty = 0;
        Debug.Log(Selector.Current_Difficulty);
    }

    public void setGame_noLM()
    {
        // The choice is stored as plain text, so readers of Selector.Current_Scene must compare
        // against exactly this string.
        Selector.Current_Scene = "NoLandmark";
        Debug.Log(Selector.Current_Scene);
    }

    public void setGame_Ego()
    {
        Selector.Current_Scene = "Ego";
        Debug.Log(Selector.Current_Scene);
    }

    public void setGame_Allo()
    {
        Selector.Current_Scene = "Allo";
        Debug.Log(Selector.Current_Scene);
    }

    public void set_Difficulty_Easy()
    {
        // Difficulty is coded as 1 easy, 2 medium and 3 hard, with 0 meaning none chosen.
        Selector.Current_Difficulty = 1;
        Debug.Log("current difficulty = " + Selector.Current_Difficulty);
    }

    public void set_Difficulty_Medium()
    {
        Selector.Current_Difficulty = 2;
        Debug.Log("current difficulty = " + Selector.Current_Difficulty);
    }

    public void set_Difficulty_Hard()
    {
        Selector.Current_Difficulty = 3;
        Debug.Log("current difficulty = " + Selector.Current_Difficulty);
    }

    public void reset_Difficulty()
    {
        Selector.Current_Difficulty = 0;
        Debug.Log("current difficulty = " + Selector.Current_Difficulty);
    }
}
