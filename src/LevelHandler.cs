/*
 * Sets up the gameplay scene for the level number stored under Selected_level, then keeps count of
 * targets. Start applies that level's weather, lighting and active objects through the
 * Gameplay_Script_Handler singleton. It then moves the Player-tagged object to the position and
 * rotation of the Player transform. TargetDied lowers RemainingTargets and reports how many
 * targets have been destroyed.
 */
using UnityEngine;

public class LevelHandler : MonoBehaviour
{

	public Transform Player;

	public int TotalTargets, RemainingTargets;

	public GameObject PlayerObject;

	int Current_Level;

	void Start ()
	{
		// Menus_Script_Handler.PlayLevel writes this key, and a missing key means level 1. Values
		// outside 1 to 10 match no branch below, so only the player placement runs.
		Current_Level = PlayerPrefs.GetInt ("Selected_level", 1);

		if (Current_Level == 1) {
			Gameplay_Script_Handler._instance.ApplyNormal ();
			Gameplay_Script_Handler._instance.RaftCharacterSleeping.SetActive (true);
			Gameplay_Script_Handler._instance.DestinationLevl1.SetActive (false);
		}

		if (Current_Level == 2) {
			Gameplay_Script_Handler._instance.ApplyRainNormal ();
			Gameplay_Script_Handler._instance.RaftCharacterGamePlay.SetActive (true);
			Gameplay_Script_Handler._instance.MainCameraGame.SetActive (true);
			Gameplay_Script_Handler._instance.ShowMapObject();
		}

		if (Current_Level == 3) {
			Gameplay_Script_Handler._instance.ApplyCloudyOnly ();
			Gameplay_Script_Handler._instance.RaftCharacterSleeping.SetActive (false);
			Gameplay_Script_Handler._instance.RaftCharacterGamePlay.SetActive (true);
			Gameplay_Script_Handler._instance.MainCameraGame.SetActive (true);
			Gameplay_Script_Handler._instance.ShowMapObject ();
		}

		if (Current_Level == 4) {
			Gameplay_Script_Handler._instance.isInCave = true;
			Gameplay_Script_Handler._instance.ApplyHeavyRain ();
			Gameplay_Script_Handler._instance.RaftCharacterSleeping.SetActive (false);
			Gameplay_Script_Handler._instance.RaftCharacterGamePlay.SetActive (true);
			Gameplay_Script_Handler._instance.MainCameraGame.SetActive (true);
			Gameplay_Script_Handler._instance.ShowMapObject ();
		}

		if (Current_Level == 5) {
			Gameplay_Script_Handler._instance.ApplyNormal ();
			Gameplay_Script_Handler._instance.RaftCharacterSleeping.SetActive (false);
			Gameplay_Script_Handler._instance.RaftCharacterGamePlay.SetActive (true);
			Gameplay_Script_Handler._instance.MainCameraGame.SetActive (true);
		}

		if (Current_Level == 6) {
			Gameplay_Script_Handler._instance.ApplyRainNormal ();
		}

		if (Current_Level == 7) {
			Gameplay_Script_Handler._instance.ApplyRainNormal ();
		}

		if (Current_Level == 8) {
			Gameplay_Script_Handler._instance.ApplyHeavyRain ();
			Gameplay_Script_Handler._instance.AxeHit.SetActive (false);
		}

		// Levels 9 and 10 set the cloudy skybox, the rain sound and a dimmed light directly
		// instead of calling an Apply method.
		if (Current_Level == 9) {
			RenderSettings.skybox = Gameplay_Script_Handler._instance.cloudySkyMat;
			SoundManager_Script._instance.rainAndThunderSound ();
			Gameplay_Script_Handler._instance.MainLight.intensity = 0.35f;
		}

		if (Current_Level == 10) {
			RenderSettings.skybox = Gameplay_Script_Handler._instance.cloudySkyMat;
			SoundManager_Script._instance.rainAndThunderSound ();
			Gameplay_Script_Handler._instance.MainLight.intensity = 0.35f;
		}


		// Without a Player-tagged object the placement is skipped rather than throwing.
		if(GameObject.FindGameObjectWithTag("Player") != null){

			GameObject.FindGameObjectWithTag("Player").transform.position = Player.position;
			GameObject.FindGameObjectWithTag("Player").transform.rotation = Player.rotation;
		}

	}


	void Update ()
	{
		
	}

	public void TargetDied ()
	{
		// The count shown is TotalTargets minus RemainingTargets, so RemainingTargets must start
		// equal to TotalTargets: with 5 and 5, the first death leaves 4 and reports 1 of 5.
		RemainingTargets--;
		Gameplay_Script_Handler._instance.UpdateTargets (TotalTargets - RemainingTargets, TotalTargets);
	}
}
