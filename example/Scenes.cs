using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;

/// <summary>
/// The scenes' contents, as the scripts look them up; art is left out (blank objects).
/// </summary>
public partial class Host
{
    GameObject playerPrefab;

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
        GameObject reporter = Make("Reporter");
        reporter.AddComponent<Reporter>();
        reporter.AddComponent<Score>();

        PtSinfo info = Make("PtSinfo").AddComponent<PtSinfo>();
        info.PTS_Start = Engine.Prefab(Piece("PTS_Start", 0));
        info.PTS_Corridoor = Engine.Prefab(Piece("PTS_Corridoor", 0));
        info.PTSLeft = Engine.Prefab(Piece("PTSLeft", -90));
        info.PTSRight = Engine.Prefab(Piece("PTSRight", 90));
        GameObject measuringPoint = Piece("PTSMeasuringpoint", 0), end = Piece("PTSEnd", 0);
        Trigger<detectplayer_MeasurePoint>("MeasurePoint", measuringPoint.transform, 0, 2);
        Trigger<PTS_ender>("EndPoint", end.transform, 0, 2);
        info.PTSMeasuringpoint = Engine.Prefab(measuringPoint);
        info.PTSEnd = Engine.Prefab(end);
        Make("Generate_Environment_PtS").AddComponent<Generate_Environment_PtS>();

        PTS_loadorder loadOrder = Make("PTS_loadorder").AddComponent<PTS_loadorder>();
        loadOrder.playerPrefab = PlayerPrefab();
        loadOrder.playerSpawnObject = Make("PlayerSpawn", null, 0, 1, 1);
        loadOrder.StartCam = Make("StartCam", null, 0, 3, -3);
        loadOrder.StartCam.AddComponent<Camera>();
        loadOrder.LoadingUI = Make("LoadingUI");
        loadOrder.StartButton = Make("StartButton", loadOrder.LoadingUI.transform, active: false);

        PTS_Game_Mechanics mechanics = Make("PTS_Game_Mechanics").AddComponent<PTS_Game_Mechanics>();
        GameObject pointer = Make("PointingObject");
        Make("PointingObject_Reference", pointer.transform, 0, 0, 1);
        mechanics.PointingObjectPrefab = Engine.Prefab(pointer);
        mechanics.UI_Gameplay = Make("UI_Gameplay", active: false);
        PTS_UI_Gameplay gameplay = mechanics.UI_Gameplay.AddComponent<PTS_UI_Gameplay>();
        gameplay.ScoreImageBar = ScoreImage(mechanics.UI_Gameplay);
        Stars(gameplay);
        mechanics.wallMaterials = new[] { new Material { name = "Wall" } };

        Make("PointingTarget", null, 0, 1, 0).AddComponent<LookatCam>();
        Make("Game_Menu").AddComponent<Game_Menu>().canvas = BackToMenu(Make("PauseCanvas", null, active: false)).transform;

        PTS_EndGame endGame = Make("PTS_EndGame").AddComponent<PTS_EndGame>();
        endGame.UIResults = BackToMenu(Make("UIResults", endGame.transform, active: false));
        PTS_Resultscreen results = endGame.UIResults.AddComponent<PTS_Resultscreen>();
        results.ScoreImageBar = ScoreImage(endGame.UIResults);
        Stars(results);
    }

    /// <summary>A corridor piece: 4 m straight ahead, or a 4 m corner whose exit turns by the given degrees.</summary>
    static GameObject Piece(string name, float turn)
    {
        GameObject piece = Make(name);
        Make("Attach", piece.transform, Math.Sign(turn) * 2, 0, turn == 0 ? 4 : 2).transform.localRotation = Quaternion.Euler(0, turn, 0);
        return piece;
    }

    /// <summary>A 2 m trigger box holding the script that reacts to the player.</summary>
    static GameObject Trigger<T>(string name, Transform parent, float x, float z) where T : MonoBehaviour
    {
        GameObject trigger = Make(name, parent, x, 1, z);
        trigger.AddComponent<Collider>().size = new Vector3(2, 2, 2);
        trigger.AddComponent<T>();
        return trigger;
    }

    /// <summary>The player prefab both trainings spawn, made once.</summary>
    GameObject PlayerPrefab()
    {
        if (playerPrefab is null)
        {
            GameObject player = Make("FPSController");
            player.tag = "Player";
            player.AddComponent<Collider>().size = new Vector3(1, 2, 1);
            player.AddComponent<FirstPersonController>();
            Make("FirstPersonCharacter", player.transform, 0, 0.8f, 0).AddComponent<Camera>();
            playerPrefab = Engine.Prefab(player);
        }
        return playerPrefab;
    }

    static readonly Sprite[] stars = Enumerable.Range(0, 11).Select(i => new Sprite { name = "Star" + i }).ToArray();

    /// <summary>Fills a score screen's Star0 to Star10.</summary>
    static void Stars(MonoBehaviour screen)
    {
        for (int i = 0; i < stars.Length; i++)
            screen.GetType().GetField("Star" + i).SetValue(screen, stars[i]);
    }

    static GameObject ScoreImage(GameObject screen)
    {
        GameObject bar = Make("ScoreImageBar", screen.transform);
        bar.AddComponent<Image>();
        return bar;
    }

    /// <summary>A screen holding GotoScene, whose button goes back to Main_Menu.</summary>
    static GameObject BackToMenu(GameObject screen)
    {
        screen.AddComponent<GotoScene>();
        return screen;
    }

    void AllocentricTraining()
    {
    }
}
