/*
 * Drives the egocentric pointing scene through the test host and checks the corridor layout,
 * player spawn, pointing score, wall fading, level end, pause menu and marker direction. Open sets
 * a difficulty, loads the scene and runs two frames; OpenAndStart also clicks Doneloading and runs
 * one more frame so a player is present. Wall is the first material in
 * PTS_Game_Mechanics.wallMaterials, which the scene switches between an opaque and a faded state.
 * One test calls the Material extension SetAsFade directly on a new material, without loading any
 * scene.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;
using Xunit;
using Object = UnityEngine.Object;

public class EgocentricTests : GameTest
{
    void Open(string difficulty) =>
        Do("click UI_Level_Selection.set_Difficulty_" + difficulty, "click GotoScene.loadScene_Egocentric", "frames 2");

    void OpenAndStart()
    {
        Open("Easy");
        Do("click PTS_loadorder.Doneloading", "frames 1");
    }

    static Material Wall => Object.FindObjectOfType<PTS_Game_Mechanics>().wallMaterials[0];

    static FirstPersonController Controller => Object.FindObjectOfType<FirstPersonController>();

    /// <summary>
    /// Opaque here means _Mode 0, full alpha and render queue −1.
    /// </summary>
    static void AssertWallsOpaque() => Assert.Equal((0f, 1f, -1), (Wall.GetFloat("_Mode"), Wall.color.a, Wall.renderQueue));

    [Theory]
    [InlineData("Easy", "easyMaps")]
    [InlineData("Medium", "mediumMaps")]
    [InlineData("Hard", "hardMaps")]
    public void CorridorFollowsOneOfTheDifficultysCodesWithOpaqueWallsAndTheStartButton(string difficulty, string maps)
    {
        Open(difficulty);
        // The wall is faded before a frame runs, so the closing opaque check shows that the scene
        // actively restores it.
        Wall.SetFloat("_Mode", 3);
        Wall.color = new Color(1, 1, 1, 0.3f);
        Do("frames 1");

        // Reads the scene's private per-difficulty list of corridor codes by reflection.
        var codes = (string[])typeof(Generate_Environment_PtS).GetField(maps, BindingFlags.Instance | BindingFlags.NonPublic)
            .GetValue(Object.FindObjectOfType<Generate_Environment_PtS>());
        PtSinfo info = Object.FindObjectOfType<PtSinfo>();
        // Maps each piece prefab name to its code letter: right R, left L, straight S, measuring
        // point M.
        var letters = new Dictionary<string, string>
        {
            [info.PTSRight.name] = "R", [info.PTSLeft.name] = "L", [info.PTS_Corridoor.name] = "S", [info.PTSMeasuringpoint.name] = "M"
        };
        Transform corridor = info.transform;
        Assert.Equal(info.PTS_Start.name + "(Clone)", corridor.GetChild(0).name);
        Assert.Equal(info.PTSEnd.name + "(Clone)", corridor.GetChild(corridor.childCount - 1).name);
        string built = "";
        // Each piece must sit at the position and rotation of the Attach child of the piece before
        // it. The pieces between start and end spell out the code, so right, straight, measuring
        // point gives "RSM", which must be one of the difficulty's codes.
        for (int i = 1; i < corridor.childCount; i++)
        {
            Transform attach = corridor.GetChild(i - 1).Find("Attach");
            Assert.Equal((attach.position, attach.rotation), (corridor.GetChild(i).position, corridor.GetChild(i).rotation));
            if (i < corridor.childCount - 1)
                built += letters[corridor.GetChild(i).name.Replace("(Clone)", "")];
        }
        Assert.Contains(built, codes);
        Assert.True(Object.FindObjectOfType<PTS_loadorder>().StartButton.activeSelf);
        AssertWallsOpaque();
    }

    [Fact]
    public void DoneloadingRemovesTheLoadingViewAndSpawnsTheActivePlayerAtTheSpawnPoint()
    {
        OpenAndStart();

        Assert.Null(GameObject.Find("LoadingUI"));
        Assert.Null(GameObject.Find("StartCam"));
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        Assert.True(player.activeInHierarchy);
        Assert.Equal(GameObject.Find("PlayerSpawn").transform.position, player.transform.position);
    }

    [Fact]
    public void PointingToTheStartScoresByAngleFadesTheWallsAndTheSecondClickRestores()
    {
        OpenAndStart();
        GameObject gameplay = Object.FindObjectOfType<PTS_Game_Mechanics>().UI_Gameplay;
        // The score is a running total: pointing straight at the target adds 2, 45° off adds 1 and
        // 90° off adds 0, giving 2, 3, 3.
        foreach ((float away, int score) in new[] { (0f, 2), (45f, 3), (90f, 3) })
        {
            Do("goto MeasurePoint");
            Vector3 reached = Controller.transform.position;
            // At the measuring point the player is held in place, so walking leaves the position
            // unchanged.
            Do("walk 3");
            Assert.Equal(reached, Controller.transform.position);
            Assert.True(gameplay.activeSelf);
            Assert.NotNull(GameObject.Find("PointingObject(Clone)"));

            Do("goto PointingTarget", "turn " + away, "mouse");
            Assert.Equal(score, ScoreAndRoundTracker.CurrentScore_Ego);
            // The first click switches the walls to _Mode 3 with render queue 3000, and their
            // alpha then falls over the next frames: between 0.5 and 0.8 after 10 frames, and
            // between 0.4 and 0.45 after 70.
            Assert.Equal((3f, 3000), (Wall.GetFloat("_Mode"), Wall.renderQueue));
            Do("frames 10");
            Assert.InRange(Wall.color.a, 0.5f, 0.8f);
            Do("frames 60");
            Assert.InRange(Wall.color.a, 0.4f, 0.45f);
            Assert.Equal("Star" + score, GameObject.Find("UI_Gameplay/ScoreImageBar").GetComponent<Image>().sprite.name);

            // The second click makes the walls opaque again, unlocks the controller, removes the
            // pointing object and hides the gameplay UI.
            Do("mouse", "frames 1");
            AssertWallsOpaque();
            Assert.False(Controller.isLocked);
            Assert.Null(GameObject.Find("PointingObject(Clone)"));
            Assert.False(gameplay.activeSelf);
        }
    }

    [Fact]
    public void ReachingTheEndStopsThePlayerFreezesTimeAndShowsTheResult()
    {
        OpenAndStart();
        // Five rounds of straight pointing at 2 points each make the expected 10.
        for (int i = 0; i < 5; i++)
            Do("goto MeasurePoint", "goto PointingTarget", "mouse", "mouse", "frames 1");
        Do("goto EndPoint");

        Assert.False(Controller.enabled);
        Assert.Equal((CursorLockMode.None, true, 0f), (Cursor.lockState, Cursor.visible, Time.timeScale));
        Assert.Equal(10, ScoreAndRoundTracker.CurrentScore_Ego);
        Assert.Equal("Star10", GameObject.Find("UIResults/ScoreImageBar").GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void EscapeIsIgnoredUntilTheLevelLoadsThenPausesAndResumes()
    {
        Open("Easy");
        Transform canvas = Object.FindObjectOfType<Game_Menu>().canvas;
        // Before loading, escape neither opens the pause canvas nor changes the time scale.
        Do("key escape");
        Assert.False(canvas.gameObject.activeSelf);
        Assert.Equal(1, Time.timeScale);

        Do("click PTS_loadorder.Doneloading", "frames 1", "key escape");
        Assert.True(canvas.gameObject.activeSelf);
        Assert.Equal((0f, false, CursorLockMode.None, true), (Time.timeScale, Controller.enabled, Cursor.lockState, Cursor.visible));

        Do("key escape");
        Assert.False(canvas.gameObject.activeSelf);
        Assert.Equal((1f, true, CursorLockMode.Locked, false), (Time.timeScale, Controller.enabled, Cursor.lockState, Cursor.visible));
    }

    [Fact]
    public void StartMarkerFacesTheWayTheCameraLooks()
    {
        OpenAndStart();
        // After a 30° turn the camera's forward x is sin 30° = 0.5, and the marker's forward must
        // match it in x and z.
        Do("turn 30", "frames 1");

        Vector3 marker = GameObject.Find("PointingTarget").transform.forward;
        Vector3 view = GameObject.Find("FPSController(Clone)/FirstPersonCharacter").transform.forward;
        Assert.Equal(0.5f, view.x, 3);
        Assert.Equal(view.x, marker.x, 3);
        Assert.Equal(view.z, marker.z, 3);
    }

    [Fact]
    public void SetAsFadeSetsTheFadeMode()
    {
        // Both keywords are switched on first, so the test shows that SetAsFade turns them off and
        // turns on _ALPHABLEND_ON.
        var material = new Material();
        material.EnableKeyword("_ALPHAPREMULTIPLY_ON");
        material.EnableKeyword("_ALPHATEST_ON");

        material.SetAsFade();

        Assert.Equal((2f, 5, 10, 0, 3000),
            (material.GetFloat("_Mode"), material.GetInt("_SrcBlend"), material.GetInt("_DstBlend"), material.GetInt("_ZWrite"), material.renderQueue));
        Assert.Equal((false, true, false),
            (material.IsKeywordEnabled("_ALPHATEST_ON"), material.IsKeywordEnabled("_ALPHABLEND_ON"), material.IsKeywordEnabled("_ALPHAPREMULTIPLY_ON")));
    }
}
