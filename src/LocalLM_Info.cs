using UnityEngine;

/// <summary>
/// Holds prefab references set in the inspector; only the landmark fields are read, by
/// LocalLM_Generate_Environment.
/// </summary>
public class LocalLM_Info : MonoBehaviour
{
    public GameObject LocLM_Map_small;
    public GameObject LocLM_Map_medium;
    public GameObject LocLM_Map_large;

    public GameObject LocLM_Landmark_1;
    public GameObject LocLM_Landmark_2;
    public GameObject LocLM_Landmark_3;

    public GameObject LocLM_SpawnTree_small_1;
    public GameObject LocLM_SpawnTree_medium_1;
    public GameObject LocLM_SpawnTree_large_1;
}
