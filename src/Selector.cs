/*
 * Static scene and difficulty choice, kept in memory across scene loads.
 */
using UnityEngine;
using UnityEngine.UI;

public class Selector : MonoBehaviour
{
    public static int Current_Difficulty;
    public static string Current_Scene = "none";

}
