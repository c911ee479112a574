using UnityEngine;

/// <summary>
/// Keeps its own distance total; nothing calls CalculateDistanceTravelled.
/// </summary>
public class LocalLM_TravelDist : MonoBehaviour
{
    private GameObject player;

    public static float DistanceTravelled;
    private Vector3? lastPosition;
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
        // lastPosition is unset before the first call, so that call adds nothing.
        DistanceTravelled += Vector3.Distance(player.transform.position, this.lastPosition ?? player.transform.position);

        this.lastPosition = player.transform.position;
    }
}
