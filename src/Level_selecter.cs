using UnityEngine;

/// <summary>
/// Static flags keep the chosen type across the scene load.
/// </summary>
public class Level_selecter : MonoBehaviour
{
    public static bool select_NoLM_type;
    public static bool select_Allo_type;
    public static bool select_Ego_type;

    /// <summary>
    /// Nothing sets the difficulty flags; Selector.Current_Difficulty is set instead.
    /// </summary>
    public static bool select_easy_game;
    public static bool select_medium_game;
    public static bool select_hard_game;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    //Deze methode en de volgende 2 methoden worden gebruikt bij het level selecteer menu om het
    //te selecteren level te onthouden, dit zodat bij de volgende scene de gameplay context kan
    //veranderen
    public void Select_NoLM_type()
    {
        // Exactly one type flag is set to true; the other two are cleared.
        select_NoLM_type = true;
        select_Allo_type = false;
        select_Ego_type = false;

        Debug.Log("UI_select_NoLM =" + select_NoLM_type);
        Debug.Log("UI_select_Allo =" + select_Allo_type);
        Debug.Log("UI_select_Ego =" + select_Ego_type);
    }

    public void Select_Allo_type()
    {
        // Clearing the other flags keeps the choice exclusive.
        select_NoLM_type = false;
        select_Allo_type = true;
        select_Ego_type = false;

        Debug.Log("UI_select_NoLM =" + select_NoLM_type);
        Debug.Log("UI_select_Allo =" + select_Allo_type);
        Debug.Log("UI_select_Ego =" + select_Ego_type);
    }

    public void Select_Ego_type()
    {
        // Same exclusive pattern for the Ego choice.
        select_NoLM_type = false;
        select_Allo_type = false;
        select_Ego_type = true;

        Debug.Log("UI_select_NoLM =" + select_NoLM_type);
        Debug.Log("UI_select_Allo =" + select_Allo_type);
        Debug.Log("UI_select_Ego =" + select_Ego_type);
    }

}
