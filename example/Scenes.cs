/*
 * Builds each scene's contents in code; these are the builder methods Host registers with Engine.
 * Each builder makes named GameObjects through Make, adds the game's scripts and fills their
 * public fields. Reusable pieces (corridor parts, player, maps, tree layouts, pointer) go to
 * Engine.Prefab, and the builder stores what it returns. Piece, Trigger, Map and Tree lay out the
 * distances the scripts meet in play. Stars and the map and tree fields are filled by reflection,
 * so they depend on the scripts' field names. The player prefab is cached in an instance field,
 * which is why the two training builders are instance methods and the rest are static.
 */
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
    /// <summary>
    /// Null until the first training that needs a player is built, then reused by both trainings
    /// for the life of this Host.
    /// </summary>
    GameObject playerPrefab;

    /// <summary>
    /// The parent is set before the local position, so x, y and z are relative to the parent:
    /// Make("Attach", piece, 2, 0, 2) sits 2 m toward +x and 2 m toward +z of the piece's origin.
    /// Activity is set last.
    /// </summary>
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
        menu.AddComponent<Ingame_Menu>().Canvas = BackToMenu(Make("Canvas", menu.transform));
    }

    void EgocentricTraining()
    {
        GameObject reporter = Make("Reporter");
        reporter.AddComponent<Reporter>();
        reporter.AddComponent<Score>();

        PtSinfo info = Make("PtSinfo").AddComponent<PtSinfo>();
        // Corner signs follow the turn convention: PTSLeft's exit turns -90 degrees, toward -x,
        // and PTSRight's turns +90 degrees, toward +x.
        info.PTS_Start = Engine.Prefab(Piece("PTS_Start", 0));
        info.PTS_Corridoor = Engine.Prefab(Piece("PTS_Corridoor", 0));
        info.PTSLeft = Engine.Prefab(Piece("PTSLeft", -90));
        info.PTSRight = Engine.Prefab(Piece("PTSRight", 90));
        // The trigger boxes are attached to these two pieces before they go to Engine.Prefab, so
        // the pieces handed over already hold them.
        GameObject measuringPoint = Piece("PTSMeasuringpoint", 0), end = Piece("PTSEnd", 0);
        // Local (0, 1, 2) is 1 m up and halfway along the 4 m piece.
        Trigger<detectplayer_MeasurePoint>("MeasurePoint", measuringPoint.transform, 0, 2);
        Trigger<PTS_ender>("EndPoint", end.transform, 0, 2);
        info.PTSMeasuringpoint = Engine.Prefab(measuringPoint);
        info.PTSEnd = Engine.Prefab(end);
        Make("Generate_Environment_PtS").AddComponent<Generate_Environment_PtS>();

        PTS_loadorder loadOrder = Make("PTS_loadorder").AddComponent<PTS_loadorder>();
        loadOrder.playerPrefab = PlayerPrefab();
        loadOrder.playerSpawnObject = Make("PlayerSpawn", null, 0, 1, 1);
        (loadOrder.StartCam, loadOrder.LoadingUI, loadOrder.StartButton) = LoadingView();

        PTS_Game_Mechanics mechanics = Make("PTS_Game_Mechanics").AddComponent<PTS_Game_Mechanics>();
        GameObject pointer = Make("PointingObject");
        Make("PointingObject_Reference", pointer.transform, 0, 0, 1);
        mechanics.PointingObjectPrefab = Engine.Prefab(pointer);
        // UI_Gameplay starts inactive, so lookups by type or name skip it and its script until it
        // is activated.
        mechanics.UI_Gameplay = Make("UI_Gameplay", active: false);
        PTS_UI_Gameplay gameplay = mechanics.UI_Gameplay.AddComponent<PTS_UI_Gameplay>();
        gameplay.ScoreImageBar = ScoreImage(mechanics.UI_Gameplay);
        Stars(gameplay);
        // There is one wall material; Show prints its mode, alpha and render queue.
        mechanics.wallMaterials = new[] { new Material { name = "Wall" } };

        Make("PointingTarget", null, 0, 1, 0).AddComponent<LookatCam>();
        // The pause canvas starts inactive, and Game_Menu gets its Transform rather than the
        // GameObject.
        Make("Game_Menu").AddComponent<Game_Menu>().canvas = BackToMenu(Make("PauseCanvas", null, active: false)).transform;

        PTS_EndGame endGame = Make("PTS_EndGame").AddComponent<PTS_EndGame>();
        // UIResults is a child of PTS_EndGame and starts inactive; its result screen, bar and
        // stars are attached while it is hidden.
        endGame.UIResults = BackToMenu(Make("UIResults", endGame.transform, active: false));
        PTS_Resultscreen results = endGame.UIResults.AddComponent<PTS_Resultscreen>();
        results.ScoreImageBar = ScoreImage(endGame.UIResults);
        Stars(results);
    }

    /// <summary>A corridor piece: 4 m straight ahead, or a 4 m corner whose exit turns by the given degrees.</summary>
    static GameObject Piece(string name, float turn)
    {
        GameObject piece = Make(name);
        // The Attach child marks where the next piece joins. For a straight piece, turn 0 gives
        // (0, 0, 4) facing ahead. For a corner, turn 90 gives Math.Sign(90) * 2 = 2, so (2, 0, 2)
        // rotated to face +x; turn -90 gives (-2, 0, 2) facing -x.
        Make("Attach", piece.transform, Math.Sign(turn) * 2, 0, turn == 0 ? 4 : 2).transform.localRotation = Quaternion.Euler(0, turn, 0);
        return piece;
    }

    /// <summary>A 2 m trigger box holding the script that reacts to the player.</summary>
    static GameObject Trigger<T>(string name, Transform parent, float x, float z) where T : MonoBehaviour
    {
        GameObject trigger = Make(name, parent, x, 1, z);
        // Against the player's 1 x 2 x 1 box, Collider.Overlaps reports contact while the centres
        // differ by under 1.5 m in x and z and under 2 m in y.
        trigger.AddComponent<Collider>().size = new Vector3(2, 2, 2);
        trigger.AddComponent<T>();
        return trigger;
    }

    /// <summary>The player prefab both trainings spawn, made once.</summary>
    GameObject PlayerPrefab()
    {
        // is null skips Object's overloaded ==, so only a reference never set causes a build.
        if (playerPrefab is null)
        {
            GameObject player = Make("FPSController");
            player.tag = "Player";
            player.AddComponent<Collider>().size = new Vector3(1, 2, 1);
            player.AddComponent<FirstPersonController>();
            // The camera sits 0.8 m above the player's origin.
            Make("FirstPersonCharacter", player.transform, 0, 0.8f, 0).AddComponent<Camera>();
            playerPrefab = Engine.Prefab(player);
        }
        return playerPrefab;
    }

    /// <summary>
    /// Eleven sprites, Star0 to Star10, made once and shared by every score screen in every scene.
    /// </summary>
    static readonly Sprite[] stars = Enumerable.Range(0, 11).Select(i => new Sprite { name = "Star" + i }).ToArray();

    /// <summary>Fills a score screen's Star0 to Star10.</summary>
    static void Stars(MonoBehaviour screen)
    {
        // Each screen type must declare public fields Star0 to Star10. GetField returns null for a
        // missing one, and SetValue then throws NullReferenceException.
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
        Make("Reporter").AddComponent<Reporter>();

        LocalLM_Info info = Make("LocalLM_Info").AddComponent<LocalLM_Info>();
        info.LocLM_Landmark_1 = Engine.Prefab(Make("Landmark_1"));
        info.LocLM_Landmark_2 = Engine.Prefab(Make("Landmark_2"));
        info.LocLM_Landmark_3 = Engine.Prefab(Make("Landmark_3"));

        LocalLM_Generate_Environment environment = Make("LocalLM_Generate_Environment").AddComponent<LocalLM_Generate_Environment>();
        // scale = view / 15 gives small 1, medium 1.33 and large 1.73. The spawn point in Map then
        // lies 10, 13.3 or 17.3 m behind the origin, and the tree layouts spread by the same
        // factor.
        foreach ((string size, float view) in new[] { ("small", 15f), ("medium", 20f), ("large", 26f) })
        {
            // Fields are found by name, from "small", "medium" and "large" to
            // "LocLM_SpawnTree_small_1" through "LocLM_SpawnTree_large_3". A name missing from
            // LocalLM_Generate_Environment makes GetField return null, and SetValue then throws.
            typeof(LocalLM_Generate_Environment).GetField(size).SetValue(environment, Map("LocLM_Map_" + size, view / 15));
            for (int layout = 1; layout <= 3; layout++)
            {
                string tree = $"LocLM_SpawnTree_{size}_{layout}";
                typeof(LocalLM_Generate_Environment).GetField(tree).SetValue(environment, Tree(tree, view / 15, layout));
            }
        }
        environment.InitiateSpawning = Make("InitiateSpawning");
        // The top view camera is 40 m up and inactive. The same object is CameraTopView for the
        // mechanics, and its Camera is TopviewCam for the environment.
        GameObject topView = Make("CameraTopView", null, 0, 40, 0, active: false);
        environment.TopviewCam = topView.AddComponent<Camera>();

        LocalLM_LoadOrder loadOrder = Make("LocalLM_LoadOrder").AddComponent<LocalLM_LoadOrder>();
        (loadOrder.StartCam, loadOrder.LoadingUI, loadOrder.StartButton) = LoadingView();

        LocalLM_GameMechanics mechanics = Make("LocalLM_GameMechanics").AddComponent<LocalLM_GameMechanics>();
        mechanics.playerPrefab = PlayerPrefab();
        mechanics.UItopview = Make("UItopview", active: false);
        mechanics.CameraTopView = topView;
        mechanics.UIresults = Make("UIresults", active: false);
        LocalLM_ResultScreen results = mechanics.UIresults.AddComponent<LocalLM_ResultScreen>();
        results.ScoreImageBar = ScoreImage(mechanics.UIresults);
        Stars(results);
        mechanics.UIpedometer = Make("UIpedometer", active: false);
        mechanics.DistSlider = mechanics.UIpedometer.AddComponent<Slider>();

        Make("LocalLM_TravelDist").AddComponent<LocalLM_TravelDist>();
        Make("LocalLM_InGameMenu").AddComponent<LocalLM_InGameMenu>().canvas = BackToMenu(Make("PauseCanvas", null, active: false)).transform;
    }

    /// <summary>A field map holding the player's spawn point, farther out for larger maps.</summary>
    static GameObject Map(string name, float scale)
    {
        GameObject map = Make(name);
        Make("PlayerSpawner", map.transform, 0, 1, -10 * scale).tag = "PlayerSpawner";
        return Engine.Prefab(map);
    }

    /// <summary>
    /// A tree layout: child 0 holds three landmark anchors, child 1 five inactive target candidates, each with a
    /// hidden bouncing arrow above it.
    /// </summary>
    static GameObject Tree(string name, float scale, int layout)
    {
        GameObject tree = Make(name);
        GameObject anchors = Make("Landmarks", tree.transform), targets = Make("Targets", tree.transform);
        for (int i = 0; i < 3; i++)
            Make("Anchor", anchors.transform, ((i - 1) * 8 + layout) * scale, 0, (i % 2 * 6 + layout) * scale);
        for (int i = 0; i < 5; i++)
        {
            // For layout 1 at scale 1 the targets lie at x = -9, -4, 1, 6, 11 and z = 6, 8, 4, 6,
            // 8, each 1 m up as Trigger places them.
            GameObject target = Trigger<LocalLM_DetectPlayer>("Target", targets.transform, ((i - 2) * 5 + layout) * scale, (4 + (i + layout) % 3 * 2) * scale);
            target.tag = "TargetSpawner";
            // While inactive, a target and its arrow are skipped by lookups by tag, name and type.
            target.SetActive(false);
            GameObject arrow = Make("Arrow", target.transform, 0, 2, 0);
            arrow.tag = "Arrow";
            // The arrow's object is active but its renderer starts off, so it is hidden.
            arrow.AddComponent<MeshRenderer>().enabled = false;
            arrow.AddComponent<LocalLM_ArrowBounce>();
        }
        return Engine.Prefab(tree);
    }

    /// <summary>The start camera and the loading view with its hidden start button.</summary>
    static (GameObject, GameObject, GameObject) LoadingView()
    {
        // StartCam stands 3 m up and 3 m behind the origin.
        GameObject startCamera = Make("StartCam", null, 0, 3, -3), loadingView = Make("LoadingUI");
        startCamera.AddComponent<Camera>();
        return (startCamera, loadingView, Make("StartButton", loadingView.transform, active: false));
    }
}
