/*
 * Turns held UI buttons into raft motion: pointer down and up on objects named Row, Left or Right
 * set flags, and Update applies them every frame. Row moves the raft along its local right axis
 * and marks a paddling character's Animator, chosen by level, as rafting; Left and Right ease the
 * raft's Z rotation down or up. Each button object carries its own copy of this component, so its
 * flags reflect only that button.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System;
using Opsive.ThirdPersonController;

public class RaftRowing : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {

	public GameObject RaftObj;

    private bool keepRaftMoving;
    private bool isMoveButtonLeft;
    private bool isMoveButtonRight;

    // Use this for initialization
    void Start () {
       
    }
	
	// Update is called once per frame
	void Update () {
        if (keepRaftMoving)
        {
            // Moves at a constant 5 units per second along the raft's own right axis while Row is
            // held.
            RaftObj.GetComponent<Transform>().Translate(Vector3.right * Time.deltaTime * 5f);
        }
        if (isMoveButtonLeft)
        {
            Vector3 tempRot = RaftObj.GetComponent<Transform>().eulerAngles;
            // Lerping toward the current angle minus 3 by deltaTime turns about 3 degrees per
            // second: at 60 fps, roughly 0.05 degrees per frame.
            RaftObj.GetComponent<Transform>().eulerAngles = Vector3.Lerp(tempRot, new Vector3(tempRot.x, tempRot.y, tempRot.z - 3), Time.deltaTime);
        }
        if (isMoveButtonRight)
        {
            Vector3 tempRot = RaftObj.GetComponent<Transform>().eulerAngles;
            RaftObj.GetComponent<Transform>().eulerAngles = Vector3.Lerp(tempRot, new Vector3(tempRot.x, tempRot.y, tempRot.z + 3), Time.deltaTime);
        }
    }
    public void MoveRaftButtonDown()
    {
        keepRaftMoving = true;
        // Levels 9 and 10 each have their own paddling character; other levels use the default
        // one.
        if (Gameplay_Script_Handler._instance.selectedLevel_Prefs == 9)
        {
            Gameplay_Script_Handler._instance.RaftCharacterPaddingLvl9.GetComponent<Animator>().SetBool("isRafting", true);
        }
        if (Gameplay_Script_Handler._instance.selectedLevel_Prefs == 10)
        {
            Gameplay_Script_Handler._instance.RaftCharacterPaddingLvl10.GetComponent<Animator>().SetBool("isRafting", true);
        }
        else
        {
            Gameplay_Script_Handler._instance.RaftCharacterPadding.GetComponent<Animator>().SetBool("isRafting", true);
        }
    }

    public void MoveRaftButtonUp()
    {
        // Releasing stops the movement at once and clears the same rafting flag that the press
        // set.
        keepRaftMoving = false;

        if (Gameplay_Script_Handler._instance.selectedLevel_Prefs == 9)
        {
            Gameplay_Script_Handler._instance.RaftCharacterPaddingLvl9.GetComponent<Animator>().SetBool("isRafting", false);
        }
        if (Gameplay_Script_Handler._instance.selectedLevel_Prefs == 10)
        {
            Gameplay_Script_Handler._instance.RaftCharacterPaddingLvl10.GetComponent<Animator>().SetBool("isRafting", false);
        }
        else
        {
            Gameplay_Script_Handler._instance.RaftCharacterPadding.GetComponent<Animator>().SetBool("isRafting", false);
        }
    }
    /// <summary>
    /// Left and right only set flags; Update does the rotating while they stay true.
    /// </summary>
    public void MoveRaftLeftDown()
    {
        isMoveButtonLeft = true;
    }
    public void MoveRaftLeftUp()
    {
        isMoveButtonLeft = false;
    }
    public void MoveRaftRightDown()
    {
        isMoveButtonRight = true;
    }
    public void MoveRaftRightUp()
    {
        isMoveButtonRight = false;
    }


    public void OnPointerUp(PointerEventData eventData)
    {
        // The object's name decides which button this is; any other name ignores pointer events.
        if(gameObject.name.Equals("Row"))
        MoveRaftButtonUp();

        if (gameObject.name.Equals("Left"))
            MoveRaftLeftUp();

        if (gameObject.name.Equals("Right"))
            MoveRaftRightUp();
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (gameObject.name.Equals("Row"))
        MoveRaftButtonDown();
       
        if(gameObject.name.Equals("Left"))
            MoveRaftLeftDown();
       
        if(gameObject.name.Equals("Right"))
            MoveRaftRightDown();
    }
}
