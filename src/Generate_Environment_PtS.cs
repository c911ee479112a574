/*
 * Builds a path out of prefab pieces listed on a PtSinfo object, using one of four layout strings
 * chosen for the difficulty read in Awake. Each letter of the string adds one piece, placed at the
 * "Attach" child of the piece before it, so the pieces join end to end. Once the end piece is
 * placed, it sets PTS_loadorder.loadingstate to 2.
 */
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;
using UnityEngine.SceneManagement;

public class Generate_Environment_PtS : MonoBehaviour
{
    private int Difficulty = 1;
    /// <summary>
    /// Filled in Awake, which runs before Start reads it. Selector.Current_Difficulty must already
    /// hold 1, 2 or 3.
    /// </summary>
    string[] setMap = {}; //empty array

    string[] easyMaps = { "LMLMRMRMLM", "LMRMLMRMRM", "LMLMRMRMLM", "RMRMLMRMLM"};
    string[] mediumMaps = { "LRLMRLRMRLSMSRLMLRLM", "RRLMLLRMRLRMLRLMSRLM", "LRSMRSLMLLRMRLRMLSLM", "LSRMSLRMLRRMRLLMLRSM" };
    string[] hardMaps = { "LRSLRMLLSRRMSLRLRMSRLRLMLSRSM", "RSLRLMLLRSRMLRLRSMLRSRLMLLRRSM", "LRLSMRLSRMRRLSMLRSLMRLSLM", "LSRLRMLLRSRMRLSLRMRLSRLMLLRRM" };

    void Awake()
    {
        Difficulty = Selector.Current_Difficulty;

        if (Difficulty == 1)
            setMap = easyMaps;
        if (Difficulty == 2)
            setMap = mediumMaps;
        if (Difficulty == 3)
            setMap = hardMaps;

    }

    void Start()
    {
        
        // Range with int bounds excludes the upper bound, so this picks an index from 0 to 3,
        // matching the four layouts in each array.
        GeneratePtSMap(setMap[UnityEngine.Random.Range(0, 4)]);
    }


    void GeneratePtSMap(string mapName)
    {
        PtSinfo ptSinfo = FindObjectOfType<PtSinfo>();
        GameObject newObject = Spawn(ptSinfo.PTS_Start, ptSinfo.transform);
        Transform attachment = newObject.transform.Find("Attach");

        // Letters other than R, L, S and M add nothing. Example: "LM" gives the start piece, then
        // a left piece at the start's Attach, then a measuring point at the left piece's Attach,
        // and finally the end piece at the measuring point's Attach.
        for (int i = 0; i < mapName.Length; i++)
        {
            Debug.Log(i);
            if (mapName[i] == 'R')
            {
                newObject = SpawnAt(attachment, ptSinfo.PTSRight, ptSinfo.transform);
                attachment = newObject.transform.Find("Attach");
            }

            else if (mapName[i] == 'L')
            {
                newObject = SpawnAt(attachment, ptSinfo.PTSLeft, ptSinfo.transform);
                attachment = newObject.transform.Find("Attach");
            }

            else if (mapName[i] == 'S')
            {
                newObject = SpawnAt(attachment, ptSinfo.PTS_Corridoor, ptSinfo.transform);
                attachment = newObject.transform.Find("Attach");
            }

            else if (mapName[i] == 'M')
            {
                newObject = SpawnAt(attachment, ptSinfo.PTSMeasuringpoint, ptSinfo.transform);
                attachment = newObject.transform.Find("Attach");
            }
        }

        newObject = SpawnAt(attachment, ptSinfo.PTSEnd, ptSinfo.transform);

        PTS_loadorder.loadingstate = 2;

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
        newObject.transform.rotation = transform.rotation;
        return newObject;
    }
}
