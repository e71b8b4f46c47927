/*
 * Routes the player's arrival at named trigger volumes to level-specific actions on the
 * Gameplay_Script_Handler singleton, picking the action from the stored selected level and
 * substrings of this object's name. Destinations may complete a level, show a door fire button,
 * start a level routine, or reveal level 2 items with timed captions. On level 5 the fence trigger
 * swaps in the hammer animator and disables character and camera control.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Opsive.ThirdPersonController.Wrappers;

public class CollisoinDetect : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {

        // Read on every entry, and defaults to level 1 when no level has been stored.
        int level = PlayerPrefs.GetInt("Selected_level", 1);

        if (other.gameObject.CompareTag("Player"))

        {

            // Name checks are substring matches, so a name such as "Destin10" also contains "1"
            // and passes this test.
            if (level == 1 && transform.name.Contains("Destin") && transform.name.Contains("1"))
            {
                Gameplay_Script_Handler._instance.level_complete_dailoug();
            }

            if (level == 2 && transform.name.Contains("Destin"))
            {
                // Checked before "1", so a name containing both digits, such as "Destin12", takes
                // only this branch.
                if (transform.name.Contains("2"))
                {
                    
                    // The coroutine runs on the handler rather than on this object, so it keeps
                    // going after this object is deactivated below; a coroutine started here would
                    // stop at deactivation.
                    Gameplay_Script_Handler._instance.StartCoroutine(StartShowingDescriptions());
                    Gameplay_Script_Handler._instance.ItemsLevel2.SetActive(true);

                    this.gameObject.SetActive(false);
                }
                else if (transform.name.Contains("1"))
                {
                    
                    Gameplay_Script_Handler._instance.showDoorFireBtn();
                }
            }
            if (level == 5 && transform.name.Contains("FencePosition"))
            {
                
                Gameplay_Script_Handler._instance.HammerHit.SetActive(true);
                Gameplay_Script_Handler._instance.RaftCharacterGamePlay.GetComponent<Animator>().runtimeAnimatorController = Gameplay_Script_Handler._instance.RaftHammerAnimator;
                Gameplay_Script_Handler._instance.RaftCharacterGamePlay.GetComponent<ControllerHandler>().enabled = false;
                Gameplay_Script_Handler._instance.MainCameraGame.GetComponent<CameraController>().enabled = false;
            }
            if (level == 7 && transform.name.Contains("Destin") && transform.name.Contains("1"))
            {
                Gameplay_Script_Handler._instance.showDoorFireBtn();
            }
            // Unlike level 2, these are separate ifs, so a name containing both "1" and "2" starts
            // the escape routine and also completes the level.
            if (level == 9 && transform.name.Contains("Destin"))
            {
                if (transform.name.Contains("1"))
                {
                   
                    Gameplay_Script_Handler._instance.StartLevel9EscapeRoutine();

                }
                if (transform.name.Contains("2"))
                {
                    Gameplay_Script_Handler._instance.level_complete_dailoug();
                }
            }
            if (level == 10 && transform.name.Contains("Destin") && transform.name.Contains("1"))
            {
                Gameplay_Script_Handler._instance.StartLevel10Routine();
            }

            // Compares the entering collider's own name, and that collider must also carry the
            // Player tag to reach this point.
            if (other.gameObject.transform.name.Equals("WeatherCollider"))
            {
                Gameplay_Script_Handler._instance.toggleIsInCaveAndUpdate();
                
            }
       }
    }

    public void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            int level = PlayerPrefs.GetInt("Selected_level", 1);
            
            if (level == 5 && transform.name.Contains("FencePosition"))
            {
            }
        }
    }

    public void OnTriggerStay(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            int level = PlayerPrefs.GetInt("Selected_level", 1);
            // Repeats the entry actions on every physics step while the player remains inside, so
            // they stay applied for as long as the player is in the fence trigger.
            if (level == 5 && transform.name.Contains("FencePosition"))
            {
                Gameplay_Script_Handler._instance.HammerHit.SetActive(true);
                Gameplay_Script_Handler._instance.RaftCharacterGamePlay.GetComponent<Animator>().runtimeAnimatorController = Gameplay_Script_Handler._instance.RaftHammerAnimator;
                Gameplay_Script_Handler._instance.RaftCharacterGamePlay.GetComponent<ControllerHandler>().enabled = false;
                Gameplay_Script_Handler._instance.MainCameraGame.GetComponent<CameraController>().enabled = false;
            }
        }
    }


    /// <summary>
    /// Shows three captions for three seconds each on the handler's shared description text, hiding
    /// the text between them and the background at the end, about nine seconds in all.
    /// </summary>
    IEnumerator StartShowingDescriptions()
    {
        Text description = Gameplay_Script_Handler._instance.description;
        Gameplay_Script_Handler._instance.descBg.SetActive(true);
        description.gameObject.SetActive(true);
        description.text = "I am feeling cold, I need to burn some fire, Lets collect items !";
        yield return new WaitForSeconds(3);
        description.gameObject.SetActive(false);

        description.gameObject.SetActive(true);
        description.text = "I need to find resources such as wood and rock !";
        yield return new WaitForSeconds(3);
        description.gameObject.SetActive(false);

        description.gameObject.SetActive(true);
        description.text = "These can be found nearby the cave i hope !";
        yield return new WaitForSeconds(3);
        description.gameObject.SetActive(false);

        Gameplay_Script_Handler._instance.descBg.SetActive(false);
    }
}
