/*
 * Builds the landmark task's field for the current difficulty. Awake places the map prefab and
 * sets the top-view camera zoom, and Start places one of three tree layouts picked by the round
 * number. Three landmark prefabs from LocalLM_Info are placed at the tree's first child group with
 * a random spin, and one random child of its second child group is switched on. Setting
 * LocalLM_LoadOrder.loadingstate to 2 at the end hands over to the loading controller.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.Characters.FirstPerson;


public class LocalLM_Generate_Environment : MonoBehaviour
{
    private int Difficulty;
    public GameObject small, medium, large; // to select one of the map sizes

    public GameObject LocLM_SpawnTree_small_1; //for the task is repeated, 5 trees needed
    public GameObject LocLM_SpawnTree_small_2;
    public GameObject LocLM_SpawnTree_small_3;

    public GameObject LocLM_SpawnTree_medium_1; //for the task is repeated, 5 trees needed
    public GameObject LocLM_SpawnTree_medium_2;
    public GameObject LocLM_SpawnTree_medium_3;

    public GameObject LocLM_SpawnTree_large_1; //for the task is repeated, 5 trees needed
    public GameObject LocLM_SpawnTree_large_2;
    public GameObject LocLM_SpawnTree_large_3;

    public GameObject Tree;

    public GameObject InitiateSpawning;

    public Camera TopviewCam; // for zooming on the fieldsize


    private List<GameObject> SpawnTreesSmallList = new List<GameObject>();
    private List<GameObject> SpawnTreesMediumList = new List<GameObject>();
    private List<GameObject> SpawnTreesLargeList = new List<GameObject>();

    void Awake()
    {
        Difficulty = Selector.Current_Difficulty;
        
        if (Difficulty == 1)
        {
            Spawn(small, InitiateSpawning.transform);
            // Orthographic size is half the visible height in world units, so larger maps get a
            // larger value to fit in view.
            TopviewCam.orthographicSize = 15;
        }
        if (Difficulty == 2)
        {
            Spawn(medium, InitiateSpawning.transform);
            TopviewCam.orthographicSize = 20;
        }
        if (Difficulty == 3)
        {
            Spawn(large, InitiateSpawning.transform);
            TopviewCam.orthographicSize = 26;
        }
    }

    void Start()
    {
        // Five entries reuse the three layouts in a fixed order per size. The End state only
        // advances the round while it is below 4, so the index stays within 0 to 4. Example: round
        // 2 on medium selects medium_1.
        SpawnTreesSmallList.Add(LocLM_SpawnTree_small_1);
        SpawnTreesSmallList.Add(LocLM_SpawnTree_small_2);
        SpawnTreesSmallList.Add(LocLM_SpawnTree_small_3);
        SpawnTreesSmallList.Add(LocLM_SpawnTree_small_1);
        SpawnTreesSmallList.Add(LocLM_SpawnTree_small_2);

        SpawnTreesMediumList.Add(LocLM_SpawnTree_medium_3);
        SpawnTreesMediumList.Add(LocLM_SpawnTree_medium_2);
        SpawnTreesMediumList.Add(LocLM_SpawnTree_medium_1);
        SpawnTreesMediumList.Add(LocLM_SpawnTree_medium_2);
        SpawnTreesMediumList.Add(LocLM_SpawnTree_medium_3);

        SpawnTreesLargeList.Add(LocLM_SpawnTree_large_3);
        SpawnTreesLargeList.Add(LocLM_SpawnTree_large_2);
        SpawnTreesLargeList.Add(LocLM_SpawnTree_large_1);
        SpawnTreesLargeList.Add(LocLM_SpawnTree_large_2);
        SpawnTreesLargeList.Add(LocLM_SpawnTree_large_3);



        if (Difficulty == 1)
            Tree = Spawn(SpawnTreesSmallList[ScoreAndRoundTracker.CurrentRound_Allo], InitiateSpawning.transform);
        if (Difficulty == 2)
            Tree = Spawn(SpawnTreesMediumList[ScoreAndRoundTracker.CurrentRound_Allo], InitiateSpawning.transform);
        if (Difficulty == 3)
            Tree = Spawn(SpawnTreesLargeList[ScoreAndRoundTracker.CurrentRound_Allo], InitiateSpawning.transform);

        LocalLM_Info localLM_info = FindObjectOfType<LocalLM_Info>();

        // Requires the tree's first child to hold at least three anchor transforms, one per
        // landmark.
        SpawnAt(Tree.transform.GetChild(0).transform.GetChild(0), localLM_info.LocLM_Landmark_1, localLM_info.transform);
        SpawnAt(Tree.transform.GetChild(0).transform.GetChild(1), localLM_info.LocLM_Landmark_2, localLM_info.transform);
        SpawnAt(Tree.transform.GetChild(0).transform.GetChild(2), localLM_info.LocLM_Landmark_3, localLM_info.transform);

        // Range(0, 5) gives 0 to 4, so the second child needs at least five children. One of them
        // is activated at random.
        Tree.transform.GetChild(1).transform.GetChild(UnityEngine.Random.Range(0, 5)).gameObject.SetActive(true);
        LocalLM_LoadOrder.loadingstate = 2;
    }

    private GameObject Spawn(GameObject prefab, Transform parent)
    {
        GameObject newObject = Object.Instantiate(prefab);
        newObject.transform.parent = parent;
        newObject.transform.position = Vector3.zero;
        newObject.transform.rotation = Quaternion.identity;
        return newObject;
    }

    private GameObject SpawnAt(Transform transform, GameObject prefab, Transform parent)
    {
        GameObject newObject = Object.Instantiate(prefab);
        newObject.transform.parent = parent;
        newObject.transform.position = transform.position;
        // The rotation starts as the prefab's own and is turned a random whole number of degrees,
        // 0 to 359, about its local z axis. The anchor's rotation is not copied.
        newObject.transform.Rotate(0, 0, UnityEngine.Random.Range(0, 360));
        return newObject;
    }
}
