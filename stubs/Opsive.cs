// Stand-in for the third-person character controller package (Opsive.ThirdPersonController): the
// health the neighbours' hits lower and the behaviours the levels turn off. No movement, camera or
// weapons are rebuilt.
using UnityEngine;

namespace Opsive.ThirdPersonController
{
    public class CharacterHealth : MonoBehaviour
    {
        public float CurrentHealth { get; private set; } = 100f;

        /// <summary>Lowers the health, never below 0.</summary>
        public void Damage(float amount, Vector3 position, Vector3 force, float radius, GameObject attacker, GameObject hitGameObject)
        {
            CurrentHealth = Mathf.Clamp(CurrentHealth - amount, 0f, float.MaxValue);
        }

        public bool IsAlive() { return CurrentHealth > 0f; }
    }

    public class RigidbodyCharacterController : MonoBehaviour { }
}

namespace Opsive.ThirdPersonController.Wrappers
{
    public class ControllerHandler : MonoBehaviour { }
    public class CameraController : MonoBehaviour { }
}
