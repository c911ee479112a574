/*
 * On any trigger entry, removes itself, requests the results screen and scores the distance
 * walked.
 */
using UnityEngine;
public class LocalLM_DetectPlayer : MonoBehaviour
{
    void OnTriggerEnter (Collider other)
    {
        Destroy(gameObject);
        LocalLM_GameMechanics.SwitchtoResults = 1;
        LocalLM_GameMechanics.CalculateScoreDistance();
    }
}
