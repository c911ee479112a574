/*
 * Moves the object back and forth along x at one unit per second, reversing once its world x
 * passes -10 or 10.
 */
using UnityEngine;

public class LocalLM_ArrowBounce : MonoBehaviour
{
    
    Vector3 MovingDirection = Vector3.right;


    // Update is called once per frame
    void Update()
    {
        gameObject.transform.Translate(MovingDirection * Time.smoothDeltaTime);

        if (gameObject.transform.position.x < -10)
        {
            MovingDirection = Vector3.right;
        }

        else if (gameObject.transform.position.x > 10)
        {
            MovingDirection = Vector3.left;
        }
    }
}
