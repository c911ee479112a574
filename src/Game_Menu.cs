/*
 * Toggles a pause menu with Escape once the level has loaded. Pausing shows the canvas, freezes
 * time, disables the player's first-person controller and frees the cursor; the next toggle
 * restores all of them.
 */
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;

public class Game_Menu : MonoBehaviour
{
    public Transform canvas;

    GameObject Player;
    public bool lockCursor = true;

    // Update is called once per frame
    void Update()
    {
        // PTS_loadorder sets LevelisLoaded only after the player has spawned, so Escape does
        // nothing during loading.
        if (PTS_loadorder.LevelisLoaded && Input.GetKeyDown(KeyCode.Escape))
        {
            Pause();
        }
    }

    //Deze methode zorgt voor pauze in het spel
    public void Pause()
    {
        
        // The player is looked up again on every call, so a newly spawned player is always found.
        Player = GameObject.FindGameObjectWithTag("Player");

        // The canvas's active state is the only pause flag, so calls alternate between opening and
        // closing.
        if (!canvas.gameObject.activeInHierarchy)
        {
            canvas.gameObject.SetActive(true);
            Time.timeScale = 0;
            Player.GetComponent<FirstPersonController>().enabled = false;
            Cursor.lockState = CursorLockMode.None;
            Cursor.visible = true;
        }

        else
        {
            canvas.gameObject.SetActive(false);
            Time.timeScale = 1;
            Player.GetComponent<FirstPersonController>().enabled = true;
            Cursor.lockState = CursorLockMode.Locked;
            Cursor.visible = false;
        }
    }





}
