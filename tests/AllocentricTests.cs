/*
 * Drives the allocentric training scene through the test host's text commands and checks scene
 * objects and game statics after each step. Each test first calls Open, and later steps must
 * follow the order the scene expects: Doneloading, then DoneStudyingMap, then walking and reaching
 * the target, then SeenResults. The Mechanics, Controller and StraightDistance properties run a
 * fresh scene search on every read, so they see whatever instance exists at that moment. Expected
 * numbers, such as slider values and per-round points, are worked out from the spawn positions
 * rather than hard-coded.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;
using Xunit;
using Object = UnityEngine.Object;

public class AllocentricTests : GameTest
{
    /// <summary>
    /// The difficulty must be chosen before the scene is loaded; one frame then runs so the scene's
    /// start-up code has executed before anything is asserted.
    /// </summary>
    void Open(string difficulty) =>
        Do("click UI_Level_Selection.set_Difficulty_" + difficulty, "click GotoScene.loadScene_Allocentric", "frames 1");

    static LocalLM_GameMechanics Mechanics => Object.FindObjectOfType<LocalLM_GameMechanics>();

    static FirstPersonController Controller => Object.FindObjectOfType<FirstPersonController>();

    /// <summary>
    /// Straight-line distance from player spawn to target spawn; four times this value is the
    /// walking distance at which the distance slider bottoms out.
    /// </summary>
    static float StraightDistance => Vector3.Distance(GameObject.FindGameObjectWithTag("PlayerSpawner").transform.position,
        GameObject.FindGameObjectWithTag("TargetSpawner").transform.position);

    /// <summary>
    /// Each row pairs a difficulty with its map prefab, the top-view camera's orthographic size and
    /// the spawn-tree layout used in the first round.
    /// </summary>
    [Theory]
    [InlineData("Easy", "LocLM_Map_small", 15, "LocLM_SpawnTree_small_1")]
    [InlineData("Medium", "LocLM_Map_medium", 20, "LocLM_SpawnTree_medium_3")]
    [InlineData("Hard", "LocLM_Map_large", 26, "LocLM_SpawnTree_large_3")]
    public void FieldHasTheDifficultysMapTopViewRoundLayoutLandmarksAndOneTarget(string difficulty, string map, float view, string layout)
    {
        Open(difficulty);

        var environment = Object.FindObjectOfType<LocalLM_Generate_Environment>();
        Assert.NotNull(GameObject.Find("InitiateSpawning/" + map + "(Clone)"));
        Assert.Equal(view, environment.TopviewCam.orthographicSize);
        Assert.Equal(layout + "(Clone)", environment.Tree.name);
        // The tree's first child holds the anchor points; the three landmarks under LocalLM_Info
        // must sit on those anchors in the same child order.
        Transform anchors = environment.Tree.transform.GetChild(0), landmarks = Object.FindObjectOfType<LocalLM_Info>().transform;
        Assert.Equal(3, landmarks.childCount);
        for (int i = 0; i < 3; i++)
            Assert.Equal(anchors.GetChild(i).position, landmarks.GetChild(i).position);
        Transform targets = environment.Tree.transform.GetChild(1);
        // Assert.Single with a predicate passes only if exactly one child of the tree's second
        // child is active, so the round has a single target.
        Assert.Single(Enumerable.Range(0, targets.childCount), i => targets.GetChild(i).gameObject.activeSelf);
        Assert.True(Object.FindObjectOfType<LocalLM_LoadOrder>().StartButton.activeSelf);

        // Doneloading sets loadingstate to 4 and removes both the loading UI and the start camera.
        Do("click LocalLM_LoadOrder.Doneloading");
        Assert.Equal(4, LocalLM_LoadOrder.loadingstate);
        Assert.Null(GameObject.Find("LoadingUI"));
        Assert.Null(GameObject.Find("StartCam"));
    }

    [Fact]
    public void RoundsScoreByWalkedDistanceRevealTheArrowAndEndInTheMainMenuAfterTheFifth()
    {
        Open("Medium");
        // Expected layout for each of the five Medium rounds, in play order.
        string[] layouts = { "medium_3", "medium_2", "medium_1", "medium_2", "medium_3" };
        int score = 0;
        for (int round = 0; round < 5; round++)
        {
            Assert.Equal(round, ScoreAndRoundTracker.CurrentRound_Allo);
            Assert.Equal("LocLM_SpawnTree_" + layouts[round] + "(Clone)", Object.FindObjectOfType<LocalLM_Generate_Environment>().Tree.name);
            Do("click LocalLM_LoadOrder.Doneloading", "frames 5");
            Assert.True(Mechanics.CameraTopView.activeSelf && Mechanics.UItopview.activeSelf);
            Assert.Null(GameObject.FindGameObjectWithTag("Player"));

            Do("click LocalLM_GameMechanics.DoneStudyingMap", "frames 1");
            Assert.False(Mechanics.CameraTopView.activeSelf || Mechanics.UItopview.activeSelf);
            Assert.Equal(GameObject.FindGameObjectWithTag("PlayerSpawner").transform.position, Controller.transform.position);
            // Round 1 walks exactly the straight distance, round 2 walks past four times it, and
            // the other rounds walk 2 units; round 0 walks forward and the rest walk backward.
            float straight = StraightDistance, walked = round == 1 ? straight : round == 2 ? 4 * straight + 1 : 2;
            Do("walk " + (round == 0 ? walked : -walked));
            // Slider = 1 − min(walked / (4·straight), 1); for example, walking the straight
            // distance gives 1 − 0.25 = 0.75, and round 2's 4·straight + 1 clamps the ratio to 1,
            // giving 0. Compared to 2 decimals.
            Assert.Equal(1 - System.Math.Min(walked / (4 * straight), 1), Mechanics.DistSlider.value, 2);
            // The arrow is shown only in round 2, the round whose slider reached 0.
            Assert.Equal(round == 2, GameObject.FindGameObjectWithTag("Arrow").GetComponent<MeshRenderer>().enabled);

            Do("goto Target");
            // Expected points are 2, 1, 0, 2 and 2 for rounds 0 to 4, so the running total goes 2,
            // 3, 3, 5, 7.
            score += round == 1 ? 1 : round == 2 ? 0 : 2;
            Assert.Equal(score, ScoreAndRoundTracker.CurrentScore_Allo);
            Assert.Equal((false, CursorLockMode.None, true), (Controller.enabled, Cursor.lockState, Cursor.visible));
            // The star sprite is named after the running total, not the round's points.
            Assert.Equal("Star" + score, GameObject.Find("UIresults/ScoreImageBar").GetComponent<Image>().sprite.name);

            Do("click LocalLM_GameMechanics.SeenResults");
        }

        // The fifth SeenResults returns to the main menu and clears the allocentric score.
        Assert.Equal("Main_Menu", SceneManager.GetActiveScene().name);
        Assert.Equal(0, ScoreAndRoundTracker.CurrentScore_Allo);
    }

    [Fact]
    public void EscapePausesAndResumesOnceLoadedWithAndWithoutAPlayer()
    {
        Open("Easy");
        Transform canvas = Object.FindObjectOfType<LocalLM_InGameMenu>().canvas;
        // Before loading finishes, escape must not open the pause canvas.
        Do("key escape");
        Assert.False(canvas.gameObject.activeSelf);

        Do("click LocalLM_LoadOrder.Doneloading", "key escape");
        Assert.Equal((true, 0f, CursorLockMode.None), (canvas.gameObject.activeSelf, Time.timeScale, Cursor.lockState));
        Do("key escape");
        Assert.Equal((false, 1f, CursorLockMode.Locked), (canvas.gameObject.activeSelf, Time.timeScale, Cursor.lockState));

        // Once the player exists, pausing also disables the first-person controller and shows the
        // cursor, and resuming reverses both.
        Do("click LocalLM_GameMechanics.DoneStudyingMap", "key escape");
        Assert.Equal((true, 0f, false, true), (canvas.gameObject.activeSelf, Time.timeScale, Controller.enabled, Cursor.visible));
        Do("key escape");
        Assert.Equal((false, 1f, true, false), (canvas.gameObject.activeSelf, Time.timeScale, Controller.enabled, Cursor.visible));
    }

    [Fact]
    public void ArrowBouncesAlongXTurningBackPastTenAndMinusTen()
    {
        Open("Easy");
        Transform arrow = GameObject.FindGameObjectWithTag("Arrow").transform;
        // The arrow is placed just beyond each bound; after one frame it has turned, and five more
        // frames should move it 5/60 toward zero, that is 1/60 per frame.
        foreach (float edge in new[] { 10.01f, -10.01f })
        {
            arrow.position = new Vector3(edge, 3, 0);
            Do("frames 1");
            float turned = arrow.position.x;
            Do("frames 5");
            Assert.Equal(-System.Math.Sign(edge) * 5 / 60f, arrow.position.x - turned, 3);
        }
    }

    [Fact]
    public void TravelDistSumsThePlayersWalkedSteps()
    {
        Open("Easy");
        Do("click LocalLM_LoadOrder.Doneloading", "click LocalLM_GameMechanics.DoneStudyingMap");
        var travel = Object.FindObjectOfType<LocalLM_TravelDist>();
        // Baseline reading taken before any walking.
        travel.CalculateDistanceTravelled();
        float first = LocalLM_TravelDist.DistanceTravelled;

        // Walking 2 back, turning 90° and walking 3 counts as one straight leg of √(2² + 3²) =
        // √13, because the distance is measured between positions at successive calls, not along
        // the path; the final walk adds 1.
        Do("walk -2", "turn 90", "walk 3");
        travel.CalculateDistanceTravelled();
        Do("walk 1");
        travel.CalculateDistanceTravelled();

        Assert.Equal(first + System.MathF.Sqrt(13) + 1, LocalLM_TravelDist.DistanceTravelled, 2);
    }
}
