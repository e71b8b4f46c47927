/*
 * Handles a collectible the player walks into: the first trigger contact runs the pickup logic for
 * the current level and hides the object, and leaving the trigger rearms it. OnPickThisItem reads
 * the selected level from the shared Gameplay_Script_Handler and, going by the item's object name,
 * either switches on the raft scene (level 1) or raises the two crafting counters and refreshes
 * the craft display. StartShowingDescriptions shows a caption for three seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using GameAnalyticsSDK;

public class PickUpTools : MonoBehaviour {

	/// <summary>
	/// Stops the pickup from running twice for one contact; OnTriggerExit clears it when any
	/// collider leaves.
	/// </summary>
	public bool isOnce;

	void OnTriggerEnter(Collider other)
	{
		if (!other.gameObject.CompareTag ("Player")) 
		{
			return;
		}
		if (!isOnce)
		{
			isOnce = true;
			OnPickThisItem (gameObject, other.gameObject);
			gameObject.SetActive (false);
		}

	}

	void OnTriggerExit(Collider other)
	{
		isOnce = false;
	}


	public void OnPickThisItem(GameObject gObjThis, GameObject other)
    {

        // The level number picks which block below runs; a level with no block, or an empty one
        // such as 4, only hides the object.
        int level = Gameplay_Script_Handler._instance.selectedLevel_Prefs;

        //For Level 1
        if (level == 1)
        {
            // Level 1 needs the exact name Wood, while later levels accept any name that contains
            // it.
            if (transform.name.Equals("Wood"))
            {
				// This object is deactivated right after the pickup, which would stop a coroutine
				// running on it, so the caption coroutine runs on the handler instead.
				Gameplay_Script_Handler._instance.StartCoroutine (StartShowingDescriptions ("Atleast i am lucky with this piece of wood !"));
				Gameplay_Script_Handler._instance.RaftCharacterSleeping.SetActive(false);
				Gameplay_Script_Handler._instance.RaftCharacterPadding.SetActive(true);
				Gameplay_Script_Handler._instance.DestinationLevl1.SetActive(true);
				Gameplay_Script_Handler._instance.hide_all_game_play_buttons();
                Gameplay_Script_Handler._instance.showRaftControls();
            }
        }

        //For Level 2 start
        if (level == 2)
        {
            if (transform.name.Contains("Wood") == true)
            {
                // Names containing 1 or 2 both add to the wood count; a Wood name with neither
                // adds nothing.
                if (transform.name.Contains("1") == true)
                {
                    // Hides the first child, so level 2 items need at least one child object.
                    transform.GetChild(0).gameObject.SetActive(false);
                    Gameplay_Script_Handler._instance.item1PickCount++;
                }
                else if(transform.name.Contains("2") == true)
                {
                    transform.GetChild(0).gameObject.SetActive(false);
                    Gameplay_Script_Handler._instance.item1PickCount++;

                }
            }
            if (transform.name.Equals("Rock"))
            {
                transform.GetChild(0).gameObject.SetActive(false);
                Gameplay_Script_Handler._instance.item2PickCount++;
            }

            // Runs on every pickup in this level even when no counter changed, passing both item
            // labels and both counts.
            Gameplay_Script_Handler._instance.UpdateCraftInfo("Wood", "Rock", Gameplay_Script_Handler._instance.item1PickCount, Gameplay_Script_Handler._instance.item2PickCount);
        }
        //For Level 2 end

        //For Level 3 start
        if (level == 3)
        {
            if (transform.name.Contains("Wood") == true)
            {
                if (transform.name.Contains("1") == true)
                {
                    Gameplay_Script_Handler._instance.item1PickCount++;
                }
                else if(transform.name.Contains("2") == true)
                {
                    Gameplay_Script_Handler._instance.item1PickCount++;

                }
            }
            // Level 3 pairs wood with rope instead of rock.
            if (transform.name.Equals("Rope"))
            {
                Gameplay_Script_Handler._instance.item2PickCount++;
            }

            Gameplay_Script_Handler._instance.UpdateCraftInfo("Wood", "Rope", Gameplay_Script_Handler._instance.item1PickCount, Gameplay_Script_Handler._instance.item2PickCount);
        }
        //For Level 3 end

        //For Level 4 start
        if (level == 4)
        {
        }
        //For Level 4 end
        //For Level 5 start
        if (level == 5)
        {
            // Level 5 follows the level 3 rules with rock in place of rope, and hides no child.
            if (transform.name.Contains("Wood") == true)
            {
                if (transform.name.Contains("1") == true)
                {
                    Gameplay_Script_Handler._instance.item1PickCount++;
                }
                else if(transform.name.Contains("2") == true)
                {
                    Gameplay_Script_Handler._instance.item1PickCount++;

                }
            }
            if (transform.name.Equals("Rock"))
            {
                Gameplay_Script_Handler._instance.item2PickCount++;
            }

            Gameplay_Script_Handler._instance.UpdateCraftInfo("Wood", "Rock", Gameplay_Script_Handler._instance.item1PickCount, Gameplay_Script_Handler._instance.item2PickCount);
        }
        //For Level 5 end

        //For Level 8 start
        if (level == 8)
        {
            // Level 8 counts wood and rock the same way as level 5.
            if (transform.name.Contains("Wood") == true)
            {
                if (transform.name.Contains("1") == true)
                {
                    Gameplay_Script_Handler._instance.item1PickCount++;
                }
                else if(transform.name.Contains("2") == true)
                {
                    Gameplay_Script_Handler._instance.item1PickCount++;

                }
            }
            if (transform.name.Equals("Rock"))
            {
                Gameplay_Script_Handler._instance.item2PickCount++;
            }

            Gameplay_Script_Handler._instance.UpdateCraftInfo("Wood", "Rock", Gameplay_Script_Handler._instance.item1PickCount, Gameplay_Script_Handler._instance.item2PickCount);
        }
        //For Level 8 end
    }

    IEnumerator StartShowingDescriptions(string descriptionStr)
    {
        // The caption and its background are shown together and hidden together after three
        // seconds.
        Text description = Gameplay_Script_Handler._instance.description;
		Gameplay_Script_Handler._instance.descBg.SetActive (true);
		description.gameObject.SetActive(true);
        description.text = descriptionStr;
        yield return new WaitForSeconds(3f);
        description.gameObject.SetActive(false);
		Gameplay_Script_Handler._instance.descBg.SetActive (false);
	}
}
