/*
 * Any trigger contact removes this object and starts the end routine.
 */
using UnityEngine;

public class PTS_ender : MonoBehaviour
{
    void OnTriggerEnter (Collider other)
    {
        Destroy(gameObject);
        Debug.Log("end the game");
        PTS_EndGame.endroutine = true;
    }
}
