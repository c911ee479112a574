using UnityEngine;

/// <summary>
/// Holds scene references for the level pieces that Generate_Environment_PtS spawns.
/// </summary>
public class PtSinfo : MonoBehaviour
{
    public GameObject PTS_Corridoor;
    public GameObject PTS_Start;
    public GameObject PTSLeft;
    public GameObject PTSRight;
    public GameObject PTSEnd;

    public GameObject PTSMeasuringpoint;
}
