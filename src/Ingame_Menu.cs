using UnityEngine;

/// <summary>
/// Simple escape toggle that tracks pause with its own flag, not the canvas state.
/// </summary>
public class Ingame_Menu : MonoBehaviour
{
    public GameObject Canvas;
    private bool Paused;

    // Start is called before the first frame update
    void Start()
    {
        // Hidden at start so Paused being false matches what is on screen.
        Canvas.gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown("escape"))
        {
            if(Paused)
            {
                Time.timeScale = 1;
                Canvas.gameObject.SetActive(false);
                Paused = false;
            }
            else
            {
                Time.timeScale = 0;
                Canvas.gameObject.SetActive(true);
                Paused = true;
            }
        }          
    }
}
