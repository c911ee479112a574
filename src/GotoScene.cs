using UnityEngine;
using UnityEngine.SceneManagement;

public class GotoScene : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void loadScene_Allocentric()
    {
        // Scene names must match the build settings exactly, or LoadScene fails at runtime.
        SceneManager.LoadScene("Scene_Allocentric_Training");
    }

    public void loadScene_Egocentric()
    {
        SceneManager.LoadScene("Scene_Egocentric_Training");
    }

    public void loadScene_NoLM()
    {
        SceneManager.LoadScene("Scene_No-Landmark_Training");
    }

    public void loadScene_Main_Menu()
    {
        SceneManager.LoadScene("Main_Menu");
    }
}
