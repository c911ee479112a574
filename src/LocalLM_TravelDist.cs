using UnityEngine;

/// <summary>
/// Keeps its own distance total; nothing shown here calls this method.
/// </summary>
public class LocalLM_TravelDist : MonoBehaviour
{
    private GameObject player;

    public static float DistanceTravelled;
    private Vector3 lastPosition;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void CalculateDistanceTravelled()
    {
        GameObject player = LocalLM_GameMechanics.player;
        // lastPosition starts at the origin, so the first call counts the distance from there.
        DistanceTravelled += Vector3.Distance(player.transform.position, this.lastPosition);

        this.lastPosition = player.transform.position;
    }
}
