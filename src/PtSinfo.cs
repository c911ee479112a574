using UnityEngine;

/// <summary>
/// Holds scene references for the level pieces; nothing shown reads them.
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
