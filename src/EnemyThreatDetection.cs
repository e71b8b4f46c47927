/*
 * Damages the player's health bar when a collider named with "Broken_Raft" enters this trigger:
 * each entry while not attacking removes 0.35 of the fill, and dropping below 0.1 shows the
 * level-fail dialog. Exiting clears isAttacking so the next entry hurts again.
 */
using UnityEngine;

public class EnemyThreatDetection : MonoBehaviour
{
    public GameObject EnemyThis;
    public bool isOnce;
    public bool isPredator, isShark;
    public GameObject player;
    public bool isAttacking;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (isAttacking)
        {
        }
    }
    private void OnTriggerEnter(Collider other)
    {
        Debug.Log("TEN:" + other.name);
        // isAttacking keeps repeated enters from stacking damage before an exit.
        if (other.name.Contains("Broken_Raft") && !isAttacking)
        {
            isAttacking = true;
            Gameplay_Script_Handler._instance.HealthBar.fillAmount -= 0.35f;
            if (Gameplay_Script_Handler._instance.HealthBar.fillAmount < 0.1)
            {
                Gameplay_Script_Handler._instance.level_fail_dailoug();
            }
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.name.Contains("Broken_Raft"))
        {
            isAttacking = false;
        }
    }
}
