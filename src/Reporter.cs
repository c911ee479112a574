using UnityEngine;

public class Reporter : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Logs the difficulty that was chosen in the menu scene, carried over in the static
        // Selector.
        Debug.Log("current difficuly is" + Selector.Current_Difficulty);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
