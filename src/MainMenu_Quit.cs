/*
 * Button handler that closes the built application; the editor ignores it.
 */
using UnityEngine;

public class MainMenu_Quit : MonoBehaviour
{
    public void QuitApp()
    {
        Application.Quit();
    }
}
