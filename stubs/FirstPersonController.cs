// Stand-in for the Standard Assets first-person controller, with the LockMovement and UnlockMovement the game
// calls. While enabled it turns the player by the "Mouse X" axis (degrees) and, unless locked, walks it forward
// or back by the "Vertical" axis; nothing moves at time scale 0. Not the Standard Assets code.
using UnityEngine;

namespace UnityStandardAssets.Characters.FirstPerson
{
    public class FirstPersonController : MonoBehaviour
    {
        public float walkSpeed = 5f;
        bool movementLocked;

        public bool isLocked => movementLocked;

        public void LockMovement() => movementLocked = true;

        public void UnlockMovement() => movementLocked = false;

        void Update()
        {
            if (Time.timeScale == 0)
                return;
            transform.Rotate(0, Input.GetAxis("Mouse X"), 0);
            if (!movementLocked)
                transform.Translate(Vector3.forward * (Input.GetAxis("Vertical") * walkSpeed * Time.deltaTime));
        }
    }
}
