/*
 * Exercises the main menu, level selection and training-scene entry starting from the launch
 * scene. Selection buttons set the static flags on Level_selecter and the difficulty and scene on
 * Selector, and the GotoScene buttons load the chosen training. Returning to the main menu is
 * expected to reset time scale, the cursor and the round and score statics while keeping the one
 * persistent ScoreAndRoundTracker.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

public class MenuTests : GameTest
{
    [Fact]
    public void MainMenuFreesCursorRestoresTimeResetsScoresAndKeepsOneTracker()
    {
        // The tracker is taken from the main menu before leaving, so the identity check later
        // shows the same instance survived the round trip.
        var tracker = Object.FindObjectOfType<ScoreAndRoundTracker>();
        Do("click GotoScene.loadScene_NoLM", "key escape");
        // Statics and the cursor are dirtied on purpose so the main menu has something to reset.
        ScoreAndRoundTracker.CurrentScore_Allo = 4;
        ScoreAndRoundTracker.CurrentRound_Ego = 2;
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;
        Assert.Equal(0, Time.timeScale);
        Assert.NotNull(Object.FindObjectOfType<ScoreAndRoundTracker>());

        Do("click GotoScene.loadScene_Main_Menu", "frames 1");

        Assert.Equal("Main_Menu", SceneManager.GetActiveScene().name);
        // Assert.Single fails if the return created a second tracker; Assert.Same also requires
        // the survivor to be the original.
        Assert.Same(tracker, Assert.Single(Object.FindObjectsOfType(typeof(ScoreAndRoundTracker))));
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(CursorLockMode.None, Cursor.lockState);
        Assert.True(Cursor.visible);
        Assert.Equal(0, ScoreAndRoundTracker.CurrentScore_Allo);
        Assert.Equal(0, ScoreAndRoundTracker.CurrentRound_Ego);
        Assert.Equal(0, ScoreAndRoundTracker.CurrentRound_Allo);
    }

    [Fact]
    public void SelectionButtonsSetTypeAndDifficultyResetClearsAndTheTrainingReportsIt()
    {
        // Clicks a type button and checks all three type flags together, so only the chosen one is
        // set.
        void Type(string button, bool noLandmark, bool allocentric, bool egocentric)
        {
            Do("click Level_selecter." + button);
            Assert.Equal((noLandmark, allocentric, egocentric),
                (Level_selecter.select_NoLM_type, Level_selecter.select_Allo_type, Level_selecter.select_Ego_type));
        }
        Type("Select_Ego_type", false, false, true);
        Type("Select_NoLM_type", true, false, false);
        Type("Select_Allo_type", false, true, false);

        Do("click UI_Level_Selection.set_Difficulty_Easy");
        // Easy stores 1 and Hard stores 3; both reset buttons return the difficulty to 0, and
        // resetGameSelection also returns the scene to "None".
        Assert.Equal(1, Selector.Current_Difficulty);
        Do("click UI_Level_Selection.set_Difficulty_Hard", "click UI_Level_Selection.setGame_Ego");
        Assert.Equal((3, "Ego"), (Selector.Current_Difficulty, Selector.Current_Scene));
        Do("click UI_Level_Selection.reset_Difficulty");
        Assert.Equal(0, Selector.Current_Difficulty);
        Do("click UI_Level_Selection.set_Difficulty_Medium", "click UI_Level_Selection.resetGameSelection");
        Assert.Equal((0, "None"), (Selector.Current_Difficulty, Selector.Current_Scene));

        Do("click UI_Level_Selection.set_Difficulty_Medium", "click GotoScene.loadScene_Egocentric");
        // The logged text is matched exactly as the game writes it; Medium logs as 2.
        Assert.Contains("current difficuly is2", log.ToString());
    }

    [Theory]
    [InlineData("loadScene_Egocentric", "Scene_Egocentric_Training")]
    [InlineData("loadScene_Allocentric", "Scene_Allocentric_Training")]
    [InlineData("loadScene_NoLM", "Scene_No-Landmark_Training")]
    public void MenuButtonOpensTheTraining(string button, string scene)
    {
        Do("click UI_Level_Selection.set_Difficulty_Easy", "click GotoScene." + button);

        Assert.Equal(scene, SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void QuitEndsTheGame()
    {
        // Run returns false once QuitApp has ended the game.
        Assert.False(host.Run("click MainMenu_Quit.QuitApp"));
    }

    [Fact]
    public void EscapeTogglesTheNoLandmarkPauseMenu()
    {
        // In the no-landmark scene, pausing shows Ingame_Menu's canvas and sets the time scale to
        // 0; a second escape hides it and restores 1.
        Do("click GotoScene.loadScene_NoLM", "key escape");
        GameObject canvas = Object.FindObjectOfType<Ingame_Menu>().Canvas;
        Assert.True(canvas.activeSelf);
        Assert.Equal(0, Time.timeScale);

        Do("key escape");
        Assert.False(canvas.activeSelf);
        Assert.Equal(1, Time.timeScale);
    }
}
