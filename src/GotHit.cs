/*
 * Trigger handler for a hitting collider that works in two directions. With isPlayer set, touching
 * a Neighbour-tagged collider deals amount times three to that neighbour's NeighbourAI while it is
 * alive, at most once per half second. Touching the Player-tagged collider, while stay is false
 * and the NeighbourAI on NeghbourScript is alive, plays a punch or kick sound, damages the
 * player's health by amount, refreshes the health bar and opens the level-fail dialog at zero
 * health. Stay then blocks further player hits for 0.5 seconds.
 */
using UnityEngine;
using System.Collections;

public class GotHit : MonoBehaviour {

    public float amount;
    public GameObject NeghbourScript;

    private bool stay, neighbourHitDelay;

    public bool isPlayer;

    void OnTriggerEnter(Collider other){
		if(other.gameObject.CompareTag("Neighbour") && isPlayer){
			// neighbourHitDelay blocks repeat hits for 0.5 s, so a collider overlapping over several
			// frames counts once.
			if(!neighbourHitDelay && !other.gameObject.GetComponent<NeighbourAI> ().isDied){
				// The cast truncates the float, so amount 2.5 gives 7.5 and deals 7.
				other.gameObject.GetComponent<NeighbourAI> ().gotHit ((int)(amount * 3f), true);
				StartCoroutine (Delay_Neighbour ());
			}
		}

		if(other.gameObject.CompareTag("Player") && !stay && !NeghbourScript.GetComponent<NeighbourAI> ().isDied){

				if (SoundManager_Script._instance != null) {
					if(NeghbourScript.GetComponent<Animation>().IsPlaying("punch"))
						SoundManager_Script._instance.kickPunchSound (SoundManager_Script._instance.Punch);
					if (NeghbourScript.GetComponent<Animation> ().IsPlaying ("kick"))
						SoundManager_Script._instance.kickPunchSound (SoundManager_Script._instance.Kick);
				}

				other.gameObject.GetComponent<Opsive.ThirdPersonController.CharacterHealth> ().Damage (amount, Vector3.zero, Vector3.zero, 0.0f, null, null);
				Gameplay_Script_Handler._instance.UpdateHealthBar (other.gameObject.GetComponent<Opsive.ThirdPersonController.CharacterHealth> ().CurrentHealth / 100f);

				if (other.gameObject.GetComponent<Opsive.ThirdPersonController.CharacterHealth> ().CurrentHealth <= 0) {
					Gameplay_Script_Handler._instance.level_fail_dailoug ();
				}
				StartCoroutine (Delay_Hitting ());
		}
    }

    IEnumerator Delay_Hitting(){
        stay = true;
        yield return new WaitForSeconds(0.5f);
      
        stay = false;
    }

	IEnumerator Delay_Neighbour(){
		neighbourHitDelay = true;
		yield return new WaitForSeconds(0.5f);

		neighbourHitDelay = false;
	}
}
