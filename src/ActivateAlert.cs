/*
 * On the player's first entry into this trigger, raises a static event with parent_ for all
 * subscribers, then deactivates its GameObject.
 */
using UnityEngine;

public class ActivateAlert : MonoBehaviour
{
    public Transform parent_;
    public delegate void AlertTarget(Transform parent_);
    public static event AlertTarget OnAlertTarget;

    private bool once = false;
    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player") & !once)
        {
            once = true;
            // A null event means nobody has subscribed.
            if (ActivateAlert.OnAlertTarget != null)
                ActivateAlert.OnAlertTarget(parent_);
            this.gameObject.SetActive(false);
        }
    }
}
