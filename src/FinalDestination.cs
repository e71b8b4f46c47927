/*
 * A collider tagged Player entering this trigger shows the level-complete dialog.
 */
using UnityEngine;

public class FinalDestination : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            Gameplay_Script_Handler._instance.level_complete_dailoug();
        }
    }
}
