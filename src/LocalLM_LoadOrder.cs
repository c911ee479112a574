/*
 * Steps the scene's loading through a static state. State 2 shows the start button, and
 * Doneloading sets 3, which removes the loading view and start camera and marks the level loaded.
 * State 4 then disables this component.
 */
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;

public class LocalLM_LoadOrder : MonoBehaviour
{
    public GameObject playerPrefab;
    public GameObject playerSpawnObject;
    public static GameObject player;
    public GameObject StartCam;

    /// <summary>
    /// Static, so other scripts set it directly, and it keeps its value across scene reloads until
    /// a generator sets it back to 2.
    /// </summary>
    public static int loadingstate = 1;
    public GameObject LoadingUI, StartButton;
    public static bool LevelisLoaded;

    public GameObject PostStartScripts;

    private void Update()
    {

        LoadSwitch();
    }

    private void LoadSwitch()
    {
        switch (loadingstate)
        {
            //default
            //preload scripts start the load-order-scripts which sets the loadingstate
            case 1:
                Debug.Log(ScoreAndRoundTracker.CurrentRound_Allo);
                break;

            //scripts done load (Environment), activate button for more start-features
            case 2:
                StartButton.SetActive(true);
                break;

            case 3:
                LevelisLoaded = true;
                Object.Destroy(LoadingUI);
                Object.Destroy(StartCam);
                loadingstate = 4;
                break;

            case 4:
                this.enabled = false;
                break;
        }
    }

    public void Doneloading()
    {
        loadingstate = 3;
    }
}
