using UnityEngine;

/// <summary>
/// The scenes' contents, as the scripts look them up; art is left out (blank objects).
/// </summary>
public partial class Host
{
    static GameObject Make(string name, Transform parent = null, float x = 0, float y = 0, float z = 0, bool active = true)
    {
        var made = new GameObject(name);
        made.transform.parent = parent;
        made.transform.localPosition = new Vector3(x, y, z);
        made.SetActive(active);
        return made;
    }

    static void MainMenu()
    {
        Make("ScoreAndRoundTracker").AddComponent<ScoreAndRoundTracker>();
        GameObject menu = Make("Menu");
        menu.AddComponent<MainMenu_UI_load>();
        menu.AddComponent<startscene>();
        menu.AddComponent<MainMenu_Quit>();
        menu.AddComponent<GotoScene>();
        menu.AddComponent<UI_Level_Selection>();
        menu.AddComponent<Level_selecter>();
    }

    static void NoLandmarkTraining()
    {
        GameObject menu = Make("Ingame_Menu");
        GameObject canvas = Make("Canvas", menu.transform);
        canvas.AddComponent<GotoScene>();
        menu.AddComponent<Ingame_Menu>().Canvas = canvas;
    }

    void EgocentricTraining()
    {
    }

    void AllocentricTraining()
    {
    }
}
