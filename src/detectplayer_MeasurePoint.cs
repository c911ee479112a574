/*
 * Any trigger contact removes this point and switches the game to pointing.
 */
using UnityEngine;

public class detectplayer_MeasurePoint : MonoBehaviour
{
    void OnTriggerEnter (Collider other)
    {
        Destroy(gameObject);
        PTS_Game_Mechanics.PTS_switch = PTS_Game_Mechanics.PTS_State.InitiatePointing;
    }
}
