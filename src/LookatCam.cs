/*
 * Once PTS loading reaches state 4, turns this object each frame to face the same way as the
 * player's camera, found by its hierarchy path.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LookatCam : MonoBehaviour
{
    public Camera m_Camera;


    // Update is called once per frame
    void Update()
    {
        if (PTS_loadorder.loadingstate == 4)
        {
            m_Camera = GameObject.Find("FPSController(Clone)/FirstPersonCharacter").GetComponent<Camera>();

            transform.LookAt(transform.position +
            m_Camera.transform.rotation * Vector3.forward,
            m_Camera.transform.rotation * Vector3.up);
        }


    }
}
