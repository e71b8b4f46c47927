/*
 * Swaps standing trees for log piles once cutting is done and, on level 8, puts the raft character
 * into axe mode when something enters a destination tree's trigger. On entry it replaces the
 * character's Animator controller with the axe one, shows the axe objects, and disables the
 * character's input handler and the camera controller.
 */
using UnityEngine;
using Opsive.ThirdPersonController.Wrappers;

public class TreeCutting : MonoBehaviour
{
    public GameObject Tree1;
    public GameObject Tree2;
    public GameObject TreeLogs1;
    public GameObject TreeLogs2;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Tree 1 yields the second log pile and tree 2 the first; either call then deactivates this
    /// trigger object, so it stops receiving trigger events.
    /// </summary>
    public void Tree1CutDone()
    {
        Tree1.SetActive(false);
        TreeLogs2.SetActive(true);
        this.gameObject.SetActive(false);
    }

    public void Tree2CutDone()
    {
        Tree2.SetActive(false);
        TreeLogs1.SetActive(true);
        this.gameObject.SetActive(false);
    }

    void OnTriggerEnter(Collider other)
    {
        if (Gameplay_Script_Handler._instance.selectedLevel_Prefs == 8)
        {
            // Only objects named DestinTree1 or DestinTree2 react, and any entering collider
            // counts, not only the character.
            if (transform.name.Equals("DestinTree1") || transform.name.Equals("DestinTree2"))
            {
                Gameplay_Script_Handler._instance.RaftCharacterGamePlay.GetComponent<Animator>().runtimeAnimatorController = Gameplay_Script_Handler._instance.RaftAxeAnimator;
                Gameplay_Script_Handler._instance.AxeHit.SetActive(true);
                Gameplay_Script_Handler._instance.RaftCharAxe.SetActive(true);

                Gameplay_Script_Handler._instance.RaftCharacterGamePlay.GetComponent<ControllerHandler>().enabled = false;
                Gameplay_Script_Handler._instance.MainCameraGame.GetComponent<CameraController>().enabled = false;
            }
        }
    }
    void OnTriggerExit(Collider other)
    {
        if (Gameplay_Script_Handler._instance.selectedLevel_Prefs == 8)
        {
            if (transform.name.Equals("DestinTree1") || transform.name.Equals("DestinTree2"))
            {
            }

        }
    }

}//End
