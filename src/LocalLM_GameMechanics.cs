/*
 * Runs each round of the landmark task as a state machine, stepped every frame once
 * LocalLM_LoadOrder.loadingstate reaches 4. The states cover map study from a top-view camera,
 * player spawn, walking, arrow reveal, results and round end. Calls to DoneStudyingMap and
 * SeenResults move it out of the waiting states. A trigger elsewhere sets the static
 * SwitchtoResults flag, which Update turns into the Results state. Walked distance is summed frame
 * by frame and compared with the straight spawner-to-target distance, both for the slider and for
 * scoring, while round and score live in ScoreAndRoundTracker statics.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.Characters.FirstPerson;
using UnityEngine.UI;

public class LocalLM_GameMechanics : MonoBehaviour
{
    /// <summary>
    /// Static, so a trigger script can set it without a reference. Update clears it after switching
    /// state.
    /// </summary>
    public static int SwitchtoResults;
    public GameObject UItopview, UIresults, UIpedometer;

    public Slider DistSlider;
    public float UIDistSliderValue;

    public GameObject CameraTopView;

    public GameObject playerPrefab;
    public GameObject playerSpawnObject;
    public static GameObject player;
    public GameObject Arrow;
    public int MaxRounds = 4;

    public Transform canvas;
    public LocalLM_State LocalLM_switch;

    //distance
    public static float DistanceTravelled;
    private Vector3 lastPosition;
    /// <summary>
    /// Straight-line distance from PlayerSpawner to TargetSpawner, set in the Spawn state. It is
    /// static so that CalculateScoreDistance can read it.
    /// </summary>
    private static float minPathDistance;

    public enum LocalLM_State
    {
        RefreshTask,
        Topview,
        Spawn,
        Play,
        Reveal,
        Results,
        End
    }
    
    // Start is called before the first frame update
    void Start()
    {
        LocalLM_switch = LocalLM_State.RefreshTask;
    }

    // Update is called once per frame
    void Update()
    {
        Debug.Log("Current round = " + ScoreAndRoundTracker.CurrentRound_Allo);
        if (LocalLM_LoadOrder.loadingstate == 4)
            LocalLM_State_Controller();

        // Checked after the controller has run, so the Results state first executes on the
        // following frame.
        if (SwitchtoResults == 1)
        {
            LocalLM_switch = LocalLM_State.Results;
            SwitchtoResults = 0;
        }
    }

    public void LocalLM_State_Controller()
    {
        switch (LocalLM_switch)
        {
            case LocalLM_State.RefreshTask:
                Debug.Log("State = Refresh Task");
                LocalLM_switch = LocalLM_State.Topview;
                break;

            case LocalLM_State.Topview:
                Debug.Log("State = Topview");
                UItopview.SetActive(true);
                CameraTopView.SetActive(true);
                break;

            case LocalLM_State.Spawn:
                Debug.Log("State = Spawn");
                UItopview.SetActive(false);
                CameraTopView.SetActive(false);

                playerSpawnObject = GameObject.FindGameObjectWithTag("PlayerSpawner");

                // SpawnPlayer leaves the player inactive, so it is activated here. ResetDistance
                // must follow so that lastPosition is the spawn point and the first Play frame
                // does not count the move from the old position.
                SpawnPlayer(playerSpawnObject.transform.position);
                player.SetActive(true);

                ResetDistance();
                GetDistanceStartTarget();
                
                Resume();
                LocalLM_switch = LocalLM_State.Play;
                break;

            case LocalLM_State.Play:
                Debug.Log("State = Play");
                DistanceCalculation();
                UIsliderValue();

                UIpedometer.SetActive(true);
                // Example: with a straight distance of 10, the arrow appears once more than 40
                // units have been walked.
                if (DistanceTravelled > minPathDistance*4)
                {
                    LocalLM_switch = LocalLM_State.Reveal;

                    Arrow = GameObject.FindGameObjectWithTag("Arrow");
                    this.Arrow.GetComponent<MeshRenderer>().enabled = true;
                }
                break;

            case LocalLM_State.Reveal:
                Debug.Log("State = Reveal");
                break;

            case LocalLM_State.Results:
                Debug.Log("State = Results");
                Debug.Log("CurrentScore = " + ScoreAndRoundTracker.CurrentScore_Allo);

                // Runs every frame while in Results, until SeenResults moves on.
                Pause();
                UIpedometer.SetActive(false);
                UIresults.SetActive(true);
                break;

            case LocalLM_State.End:
                // End only increments the round while it is below MaxRounds, so the counter stops
                // at MaxRounds and the menu loads.
                if (ScoreAndRoundTracker.CurrentRound_Allo == MaxRounds)
                {
                    Debug.Log("should end now");
                    SceneManager.LoadScene("Main_Menu");
                }

                if (ScoreAndRoundTracker.CurrentRound_Allo < MaxRounds)
                {
                    Debug.Log("Destroy and Restart");
                    LocalLM_switch = LocalLM_State.RefreshTask;
                    ScoreAndRoundTracker.CurrentRound_Allo = ScoreAndRoundTracker.CurrentRound_Allo + 1;
                    // Reloading rebuilds the environment for the new round, while the static round
                    // and score values are kept.
                    SceneManager.LoadSceneAsync(SceneManager.GetActiveScene().buildIndex);
                }
                
                UIresults.SetActive(false);

                break;
        }
    }

    public void DoneStudyingMap()
    {
        LocalLM_switch = LocalLM_State.Spawn;
                
    }

    public void SeenResults()
    {
            LocalLM_switch = LocalLM_State.End;
    }

    public void Pause()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        if (player != null)
        {
            player.GetComponent<FirstPersonController>().enabled = false;
            Cursor.lockState = CursorLockMode.None;
            Cursor.visible = true;

        }

        if (player == null)
        {
            Cursor.lockState = CursorLockMode.None;
            Cursor.visible = true;
        }
    }

    public void Resume()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        if (player != null)
        {
            player.GetComponent<FirstPersonController>().enabled = true;
            Cursor.lockState = CursorLockMode.Locked;
            Cursor.visible = false;
        }

        if (player == null)
        {
            Cursor.lockState = CursorLockMode.Locked;
            Cursor.visible = false;
        }
    }

    private void SpawnPlayer(Vector3 position)
    {
        // A player destroyed by a scene reload also compares equal to null under Unity's object
        // equality, so a new one is created.
        if (player == null)
        {
            player = Object.Instantiate(playerPrefab);
        }
        player.transform.position = position;
        player.SetActive(false);
    }

    public void DistanceCalculation()
    {
        DistanceTravelled += Vector3.Distance(player.transform.position, this.lastPosition);
        
        this.lastPosition = player.transform.position;
    }

    public void ResetDistance()
    {
        DistanceTravelled = 0.0f;
        this.lastPosition = player.transform.position;
    }

    public void GetDistanceStartTarget()
    {
        minPathDistance = Vector3.Distance(GameObject.FindGameObjectWithTag("TargetSpawner").transform.position, GameObject.FindGameObjectWithTag("PlayerSpawner").transform.position);
        Debug.Log("Distance Start-Target = " + minPathDistance);
    }



    /// <summary>
    /// Example with a straight distance of 10: walking 15 adds 2 points, 30 adds 1 and 45 adds
    /// none. A distance of exactly 20 or 40 matches no branch and adds none.
    /// </summary>
    public static void CalculateScoreDistance()
    {
        if (DistanceTravelled < (2*minPathDistance))
        {
            ScoreAndRoundTracker.CurrentScore_Allo = ScoreAndRoundTracker.CurrentScore_Allo + 2;
        }
        if ((DistanceTravelled < (4*minPathDistance)) && (DistanceTravelled > (2*minPathDistance)))
        {
            ScoreAndRoundTracker.CurrentScore_Allo = ScoreAndRoundTracker.CurrentScore_Allo + 1;
        }
        if ((DistanceTravelled) > (4*minPathDistance))
        {
        }

    }

    public void UIsliderValue()
    {
        float SliderCalc;
        // Falls from 1 at the start to 0 when the walked distance reaches four times the straight
        // distance. Example: straight 10 and walked 10 gives 30/40 = 0.75.
        SliderCalc = ((4 * minPathDistance) - DistanceTravelled) / (4*minPathDistance);
        DistSlider.value = SliderCalc;
        Debug.Log(SliderCalc);
    }
}
