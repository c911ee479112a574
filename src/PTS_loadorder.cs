using UnityEngine;

/// <summary>
/// Static state machine for loading: 1 is waiting, 2 shows the start button, 3 spawns the player
/// and 4 disables this component.
/// </summary>
public class PTS_loadorder : MonoBehaviour
{
    //This code controls the state of the loading sequence within the game

    public static int loadingstate = 1;

    //unpause/pause
    public static bool LevelisLoaded;

    public GameObject playerPrefab;
    public GameObject playerSpawnObject;
    public static GameObject player;


    public GameObject StartCam;

    public GameObject LoadingUI;
    public GameObject StartButton;

    public GameObject PostStartScripts;
        

    // Update is called once per frame
    void Update()
    {
        LoadSwitch();
    }

    private void LoadSwitch()
    {
        switch (loadingstate)
        {
            case 1:
                break;
            case 2:
                //spawn startknop voor de gebruiker
                StartButton.SetActive(true);
                // The round is reset every frame while in state 2.
                ScoreAndRoundTracker.CurrentRound_Ego = 0;
                break;
            case 3:
                //ladingscherm en camera worden verwijdert als key wordt gepresset, spawn de speler op het startpunt
                LevelisLoaded = true;

                Destroy(LoadingUI);
                Destroy(StartCam);

                SpawnPlayer(playerSpawnObject.transform.position);
                // SpawnPlayer leaves the player inactive, so it must be activated here.
                player.SetActive(true);

                loadingstate = 4;
                break;
            case 4:
                enabled = false;
                break;
        }
    }

    /// <summary>
    /// Skips straight to state 3 from any state, including state 1.
    /// </summary>
    public void Doneloading()
    {
        loadingstate = 3;
    }

    private void SpawnPlayer(Vector3 position)
    {
        if(player == null)
        {
            player = Instantiate(playerPrefab);
        }

        player.transform.position = position;
        player.SetActive(false);
    }

}
