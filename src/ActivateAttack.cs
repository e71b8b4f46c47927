/*
 * On the player's first trigger entry, raises a static event with parent_ and the player's
 * transform, puts the linked EnemyAI into its attack state aimed at that player, then deactivates
 * itself.
 */
using UnityEngine;

public class ActivateAttack : MonoBehaviour
{
    public Transform parent_;
    public delegate void AttackTarget(Transform parent_,Transform target);
    public static event AttackTarget OnAttackTarget;
    public EnemyAI enemyAI;

    private bool once = false;
    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player") & !once)
        {
            once = true;
            if (ActivateAttack.OnAttackTarget != null)
                ActivateAttack.OnAttackTarget(parent_, other.transform);
            enemyAI.currentState = EnemyAI.State.attack;
            enemyAI.target = other.transform;
            this.gameObject.SetActive(false);

        }
    }
}
