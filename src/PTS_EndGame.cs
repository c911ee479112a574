/*
 * When a trigger sets the static endroutine flag, the next Update stops the player, frees the
 * cursor, freezes time and shows the results. It then clears the flag, so this runs once.
 */
using UnityStandardAssets.Characters.FirstPerson;
using UnityEngine;

public class PTS_EndGame : MonoBehaviour
{

    public static bool endroutine;

    public Transform canvas;
    public GameObject Player, UIResults;

    public bool lockCursor = true;

    void Update()
    {
        if (endroutine)
        {
            Player = GameObject.FindGameObjectWithTag("Player");
            Player.GetComponent<FirstPersonController>().enabled = false;

            Cursor.lockState = CursorLockMode.None;
            Cursor.visible = true;
            Time.timeScale = 0;
            UIResults.SetActive(true);

            endroutine = false;
        }
    }
}
