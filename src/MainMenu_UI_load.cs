/*
 * Shows and unlocks the cursor as soon as the menu object wakes.
 */
using UnityEngine;

public class MainMenu_UI_load : MonoBehaviour
{
    void Awake()
    {
            Cursor.visible = true;
            Cursor.lockState = CursorLockMode.None;
    }
}
