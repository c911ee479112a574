/*
 * Toggles an in-game pause menu with Escape once the level has loaded. Showing the canvas freezes
 * time, unlocks the cursor and disables the player's controller, and hiding it reverses each step.
 */
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;
using UnityEngine.UI;

public class LocalLM_InGameMenu : MonoBehaviour
{
    public Transform canvas;
    private GameObject Player;
    public bool lockCursor = true;
    
    void Update()
    {
        if (LocalLM_LoadOrder.LevelisLoaded == true && Input.GetKeyDown(KeyCode.Escape))
        {
            Pause();
        }
    }

    public void Pause()
    {
        Player = GameObject.FindGameObjectWithTag("Player");
        if (Player != null)
        {
            // The canvas's own active state serves as the toggle, so no separate paused flag is
            // kept.
            if (!canvas.gameObject.activeInHierarchy)
            {
                canvas.gameObject.SetActive(true);
                // A timeScale of 0 stops scaled time, so time-driven movement halts while the menu
                // is open.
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
            // Same toggle without the controller step, for when no object tagged Player exists
            // yet.
            if (Player == null)
        {
            if (!canvas.gameObject.activeInHierarchy)
            {
                canvas.gameObject.SetActive(true);
                Time.timeScale = 0;

                Cursor.lockState = CursorLockMode.None;
                Cursor.visible = true;
            }

            else
            {
                canvas.gameObject.SetActive(false);
                Time.timeScale = 1;

                Cursor.lockState = CursorLockMode.Locked;
                Cursor.visible = false;
            }
        }
    }
}
