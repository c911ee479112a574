using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;
using UnityEngine.UI;

/// <summary>
/// Drives one pointing trial per press through the PTS_State machine; the state is static, so
/// whatever sets it to InitiatePointing elsewhere starts the trial here.
/// </summary>
public class PTS_Game_Mechanics : MonoBehaviour
{
    public enum PTS_State
    {
        Free,
        InitiatePointing,
        Pointing,
        PointingCorrect,
        FinishPointing
    }

    //Code to check the status of the current game mode
    public static PTS_State PTS_switch;

    //Gebruik om te koppelen met script playercontroller, zodat we alle movement en camera functies kunnen locken
    public FirstPersonController FPSscript;

    //pointing cam en object aan de speler toevoegen
    public GameObject PointingObjectPrefab;
    private GameObject PointingObject;

    //PTS gebruikersinterface
    public GameObject UI_Gameplay;

    //Berekenen van score
    public int measurepointnumber;
    public float deviationAngle;

    //Script voor het transparant maken van muren
    public Material[] wallMaterials;
    private bool increaseTransparency;

    private float matRenderMode;
    private float matAlphaChannelVal;
    private bool isWallTransparent;
    public float transparencyLevel = 0.45f;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The state machine runs before the loading check, so on a frame where loadingstate is 2
        // any transparency set this frame is overwritten by the opaque reset.
        PTS_State_Controller();

        // Loading state 2 lasts until Doneloading is called, so the walls are forced opaque on
        // every frame of that wait.
        if (PTS_loadorder.loadingstate == 2)
        {
            SetInitialMaterialProperty();
        }
    }

    /*
     * Dit is de State controller van het Pointing spel. Het maakt gebruik van 5 verschillende
     * states. Deze states bepalen welk functionaliteit op welk moment geactiveerd en weer
     * gedeactiveerd moet worden. Bijvoorbeeld: movement camera en wall-cam mogen niet tegelijk
     * actief zijn.
     */

    public void PTS_State_Controller()
    {
        switch (PTS_switch)
        {
            case PTS_State.Free:
                //wordt aangeroepen als de User vrij is om in de game te bewegen
                break;

            // This state runs for a single frame: it locks the player, spawns the pointer and
            // moves straight on to Pointing.
            case PTS_State.InitiatePointing:
                //wordt aangeroepen als de User op knop drukt om wall-cam te activeren
                measurepointnumber++;

                // The controller is looked up by its spawned clone name, so renaming the player
                // prefab breaks this lookup.
                FPSscript = GameObject.Find("FPSController(Clone)").GetComponent<FirstPersonController>();
                FPSscript.LockMovement();

                // The position argument is ignored; SpawnPointingObject reads the player transform
                // itself.
                SpawnPointingObject(GameObject.FindGameObjectWithTag("Player").transform.position);

                UI_Gameplay.SetActive(true);
                PTS_switch = PTS_State.Pointing;
                break;

            case PTS_State.Pointing:
                //wordt aangeroepen als de User in wall-cam mode is gekomen (zie PointingObject Reticle script voor aanroepen)
                if (Input.GetMouseButtonDown(0))
                {
                    // The angle must be stored before CalculateScore reads deviationAngle.
                    CalculateAngle();
                    CalculateScore();
                    Debug.Log("huidige scroe = " + Score.CurrentScore);

                    // Switching the render mode has to come before IncreaseTransparency lowers
                    // alpha, because an opaque material ignores alpha.
                    Mat_RenderModeToTranparent();

                    PTS_switch = PTS_State.PointingCorrect;
                }

                break;

            case PTS_State.PointingCorrect:
                // Alpha drops every frame in this state until it reaches transparencyLevel.
                if (increaseTransparency)
                {
                    IncreaseTransparency();
                }

                if (Input.GetMouseButtonDown(0))
                {
                    Debug.Log("Pressed left click to Correct.");

                    PTS_switch = PTS_State.FinishPointing;
                    // The angle is recomputed here but not scored again; only the first click adds
                    // points.
                    CalculateAngle();

                }
                break;

            // Undoes the trial in reverse order: opaque walls, free movement, pointer removed, UI
            // hidden.
            case PTS_State.FinishPointing:
                ResetMaterialProperty();
                
                FPSscript = GameObject.Find("FPSController(Clone)").GetComponent<FirstPersonController>();
                FPSscript.UnlockMovement();

                // The object is destroyed, but the reference is only nulled on the next frame's
                // Unity null check, so the next spawn creates a fresh instance.
                Destroy(PointingObject);

                UI_Gameplay.SetActive(false);
                PTS_switch = PTS_State.Free;
                break;
        }
    }



    private void SpawnPointingObject (Vector3 position)
    {
        // Reuses an existing pointer instead of stacking a second one.
        if (PointingObject == null)
        {
            PointingObject = Instantiate(PointingObjectPrefab);
        }

            PointingObject.transform.position = GameObject.FindGameObjectWithTag("Player").transform.position;
            PointingObject.transform.rotation = GameObject.FindGameObjectWithTag("Player").transform.rotation;
            // Parenting to the player makes the pointer follow the player's rotation while
            // movement is locked.
            PointingObject.transform.parent = GameObject.FindGameObjectWithTag("Player").transform;
  
    }

    /// <summary>
    /// Measures the horizontal angle between the pointed direction and the true direction to the
    /// target, both taken from the player.
    /// </summary>
    private void CalculateAngle()
    {
        GameObject PlayerCharacter = GameObject.FindGameObjectWithTag("Player");
        GameObject TargetLocation = GameObject.Find("PointingTarget");
        GameObject PointingObject_Ref = GameObject.Find("PointingObject_Reference");

        Vector3 posPlayer = PlayerCharacter.transform.position;
        Vector3 posTarget = TargetLocation.transform.position;
        Vector3 posPointObject = PointingObject_Ref.transform.position;

        // Flattening both points to the pointer's height keeps height differences out of the
        // angle. For example, a target 90 degrees to the side still gives 90 no matter how high it
        // sits.
        posPlayer.y = posPointObject.y;
        posTarget.y = posPointObject.y;

        Vector3 RelativePosition_PointObject_Player = posPointObject - posPlayer;
        Vector3 Vec_Target_Player = posTarget - posPlayer;

        // Vector3.Angle returns a value from 0 to 180 and does not tell left from right.
        deviationAngle = Vector3.Angle(Vec_Target_Player, RelativePosition_PointObject_Player);

        Debug.Log("deviation angle = " + deviationAngle);

    }

    /// <summary>
    /// Under 30 degrees adds 2 points, over 30 and under 60 adds 1, and over 60 adds nothing.
    /// Exactly 30 or 60 matches no branch and adds 0.
    /// </summary>
    private void CalculateScore()
    {
        if (deviationAngle < 30)
        {
            ScoreAndRoundTracker.CurrentScore_Ego += 2;
        }

        if (deviationAngle > 30 && deviationAngle < 60)
        {
            ScoreAndRoundTracker.CurrentScore_Ego += 1;
        }

        if (deviationAngle > 60)
        {
            ScoreAndRoundTracker.CurrentScore_Ego += 0;
        }
    }

    /*
     * De volgende functies worden gebruikt om de muren van het spel transparant te maken
     * door de renderpipeline omgebouwd tot transparency shader
     */
    private void Mat_RenderModeToTranparent()
    {
        Debug.Log("matrender = Check");

        for (int i = 0; i < wallMaterials.Length; i++)
        {
            // Mode 3 with One and OneMinusSrcAlpha blending plus premultiply is the Standard
            // shader's Transparent setup; the keywords must match _Mode, or the shader renders the
            // old way.
            wallMaterials[i].SetFloat("_Mode", 3);
            wallMaterials[i].SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.One);
            wallMaterials[i].SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendMode.OneMinusSrcAlpha);
            wallMaterials[i].SetInt("_ZWrite", 0);
            wallMaterials[i].DisableKeyword("_ALPHATEST_ON");
            wallMaterials[i].DisableKeyword("_ALPHABLEND_ON");
            wallMaterials[i].EnableKeyword("_ALPHAPREMULTIPLY_ON");
            // Queue 3000 draws the walls after opaque geometry so blending works.
            wallMaterials[i].renderQueue = 3000;
        }

        increaseTransparency = true;
    }
    
    /// <summary>
    /// Lowers alpha by 2 per second, so it goes from 1 to 0.45 in about 0.28 s at a normal time
    /// scale.
    /// </summary>
    void IncreaseTransparency()
    {
        Debug.Log("increase = Check");

        float a = 0;

        for (int i = 0; i < wallMaterials.Length; i++)
        {
            Color matColor = wallMaterials[i].color;
            float matAlpha = wallMaterials[i].color.a;
            matAlpha -= Time.deltaTime * 2f;
            matColor.a = matAlpha;
            wallMaterials[i].color = matColor;
            // Only the last material's alpha is checked against the threshold, so all materials
            // are assumed to fade from the same starting alpha.
            a = matAlpha;
        }

        if (a <= transparencyLevel)
        {
            increaseTransparency = false;
            isWallTransparent = true;
        }

        Debug.Log(a);
    }
    

    void SetInitialMaterialProperty()
    {
        Debug.Log("initialMaterialProp = Check");

        for (int i = 0; i < wallMaterials.Length; i++)
        {
            // Set material property to non-transparent
            wallMaterials[i].SetFloat("_Mode", 0);
            wallMaterials[i].SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.One);
            wallMaterials[i].SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendMode.Zero);
            wallMaterials[i].SetInt("_ZWrite", 1);
            wallMaterials[i].DisableKeyword("_ALPHATEST_ON");
            wallMaterials[i].DisableKeyword("_ALPHABLEND_ON");
            wallMaterials[i].DisableKeyword("_ALPHAPREMULTIPLY_ON");
            // -1 restores the shader's default render queue.
            wallMaterials[i].renderQueue = -1;

            // Set color to fully non-transparent
            Color matColor = wallMaterials[i].color;
            matColor.a = 1;
            wallMaterials[i].color = matColor;
        }
    }

    void ResetMaterialProperty()
    {
        Debug.Log("reset = Check");

        for (int i = 0; i < wallMaterials.Length; i++)
        {
            // Set material property to non-transparent
            wallMaterials[i].SetFloat("_Mode", 0);
            wallMaterials[i].SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.One);
            wallMaterials[i].SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendMode.Zero);
            wallMaterials[i].SetInt("_ZWrite", 1);
            wallMaterials[i].DisableKeyword("_ALPHATEST_ON");
            wallMaterials[i].DisableKeyword("_ALPHABLEND_ON");
            wallMaterials[i].DisableKeyword("_ALPHAPREMULTIPLY_ON");
            wallMaterials[i].renderQueue = -1;

            // Set color to fully non-transparent
            Color matColor = wallMaterials[i].color;
            matColor.a = 1;
            wallMaterials[i].color = matColor;
        }
    }

}
