/*
 * Runs one level of a survival game inside a single scene. Awake reads the chosen and unlocked
 * level numbers from PlayerPrefs and activates that level's root object. It then starts a loading
 * screen, which hands over to a timed narration and finally the objective dialog. Other scripts
 * reach this object through the static _instance to report hits, pickups, targets, crafting and
 * weather changes; those calls update UI, progress bars and scene objects, and eventually reach
 * level_complete_dailoug or level_fail_dailoug. Both outcome methods share a one-shot flag, and
 * the button handlers use the delayActive flag to cancel the delayed near-freeze of Time.timeScale
 * that pause and level end schedule.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


/// <summary>
/// Scene controller reached statically through _instance, which the first Awake sets; most other
/// members are Inspector-assigned scene objects and UI that its methods switch on and off.
/// </summary>
public class Gameplay_Script_Handler : MonoBehaviour 
{

	public GameObject objective_dailoug;
	public GameObject gp_1;
	public GameObject gp_2;
	public GameObject gp_3;
	public GameObject loadingScreenObject;
	public GameObject pause_dailoug;
	public GameObject level_fail;
	public GameObject level_complete;
	public Image HealthBar;
	public GameObject HealthBarParent;
	public GameObject[] totalLevels;
	public GameObject DestinationLevl1;
	public GameObject DestinationLevl2;



	public GameObject RaftCharacterGamePlay;
	public GameObject RaftCharacterSleeping;
	public GameObject RaftCharacterPadding;
	public GameObject RaftCharacterPaddingLvl9;
	public GameObject RaftCharacterPaddingLvl10;
	public GameObject RaftCharacterAxe;
	public GameObject RaftCharacterHammer;

	public GameObject MapObject;
	public GameObject MainCameraGame;



	public Text description;
	public GameObject descBg;
	public GameObject RaftRowingControls;
	public GameObject RaftRowingControls2;
	public GameObject RaftRowingControls3;

	public GameObject ControlsToHideForRafting;
	public GameObject RaftDummyLvl9;
	public GameObject FireWorksObj;
	public GameObject RaftPaddingRainNormalLvl9;
	public GameObject HeavyRainFromRaftCamera;





	/// <summary>
	/// Set by whichever of level_complete_dailoug or level_fail_dailoug runs first, and both return
	/// early once it is set, so a level ends exactly once. This class never clears it, so only a
	/// scene reload starts a fresh outcome.
	/// </summary>
	public bool level_complete_or_fail_event;
	/// <summary>
	/// Guards showAds so at most one end-of-level ad request goes out per scene instance, even if
	/// both the rating path and the normal path reach timeScaleCompleteFailDelay.
	/// </summary>
	public bool displayAdsOnce;
	/// <summary>
	/// Update consumes this each frame: it clears the flag and calls level_complete_dailoug, so
	/// setting it in the Inspector forces a win once.
	/// </summary>
	public bool level_complete_test;
	/// <summary>
	/// Same as the completion test flag but calls level_fail_dailoug.
	/// </summary>
	public bool level_fail_test;
	public GameObject rate_us_dialoug;


	//Wild Survival
	public int selectedLevel_Prefs;
	/// <summary>
	/// Mirrors the "unlockLevel" pref; level_complete_dailoug refreshes it when a new level is
	/// unlocked.
	/// </summary>
	public int unlockedLevel_Prefs;
	public Text Targets;

	public GameObject FireBtn;
	public GameObject[] Door;

	/// <summary>
	/// Set only by the first instance to reach Awake; later instances never replace it.
	/// </summary>
	public static Gameplay_Script_Handler _instance;

	public GameObject BowArrowFireBtn;
	public GameObject RaftCharBow;
	public GameObject RaftCharHammer;
	public GameObject RaftCharAxe;

	public Material cloudySkyMat;
	public Material NormalSkyMat;

	public GameObject RainAndThunderSoundObj;

	public GameObject rainHeavy;
	public GameObject rainNormal;
	public GameObject rainNormalFromCave;
	public GameObject rainHeavyFromCave;
	/// <summary>
	/// Weather state read by toggleIsInCaveAndUpdate; the Apply methods keep at most one of the two
	/// rain flags true.
	/// </summary>
	bool isRainingHeavy;
	bool isRainingNormal;
	/// <summary>
	/// Flipped, not set, by toggleIsInCaveAndUpdate, so every cave entry must be paired with one
	/// exit call or the rain swap inverts.
	/// </summary>
	public bool isInCave;

	public GameObject BearObjLevel4;
	public GameObject LoinObjLevel6;
	public GameObject BowTargetCross;



	public GameObject CraftPanel;
	public Text item1Status;
	public Text item2Status;
	public GameObject craftBtn;
	public GameObject workProgress;
	public GameObject fireObjLvl2;
	public GameObject fireObjLvl7;

	public GameObject ItemsLevel2;

	public GameObject KickBtn;
	public GameObject PunchBtn;

	public GameObject HammerHit;
	public GameObject AxeHit;

	/// <summary>
	/// Counts hammer hits for the fence; every third hit reveals a segment and the fifteenth
	/// completes the level. It is never reset here, so hits after fifteen only replay the
	/// animation.
	/// </summary>
	public int hammerHitCounter;
	/// <summary>
	/// Shared by both trees: tree one resets it to 0 at fifteen hits so tree two also counts from
	/// zero.
	/// </summary>
	public int AxeHitCounter;

	public MakeFence MakeFenceScriptObj;

	public GameObject TreeDestin1;
	public GameObject TreeDestin2;
	public TreeCutting TreeCuttingScriptObj;

	public GameObject RaftObjLevel9;
	public GameObject RaftObjLevel10;
	public GameObject sprintBtn;
	public Light MainLight;

	public GameObject FencePosition;

	public RuntimeAnimatorController RaftHammerAnimator;
	public RuntimeAnimatorController RaftAxeAnimator;
	public RuntimeAnimatorController RaftGamePlayAnimator;

	public GameObject GameEndScene;
	//Wild Survival


	public GameObject Level10Obj;

	public int item1PickCount;
	public int item2PickCount;
	/// <summary>
	/// True while a pause or level-end freeze is pending or in effect. Resume, restart, home and
	/// next clear it, and the delay coroutines check it after their wait, so a freeze requested
	/// earlier is skipped once the player has moved on.
	/// </summary>
	bool delayActive;


	//Wild Survival
	void Awake()
	{
		// A second handler in the scene keeps running its own Awake, but static callers still
		// reach the first one.
		if(Gameplay_Script_Handler._instance == null)
		{
			Gameplay_Script_Handler._instance = this;
		}




		//Music Sound
		if(SoundManager_Script._instance != null)
		{
			SoundManager_Script._instance.playMusic_Sound(SoundManager_Script._instance.gpSound);
		}
		//Music Sound

		//Wild Survival
		selectedLevel_Prefs = PlayerPrefs.GetInt("Selected_level",1);
		unlockedLevel_Prefs = PlayerPrefs.GetInt("unlockLevel",1);
		// Time.timeScale is global and survives scene loads, so it is reset here in case the
		// previous scene ended in the near-freeze set by pause or level end.
		Time.timeScale = 1;
		//Wild Survival




		PlayerPrefs.SetInt("ChartBoastPart",1);
		// The health bar is enabled for every level; each level's narration then sets its starting
		// fill.
		HealthBarParent.SetActive(true);
		item1PickCount = 0;
		item2PickCount = 0;
		Debug.Log("Hide Banner and Log Screen Event Call Sent");
		ConsoliGSSUtills.logScreen("User started playing : "+ selectedLevel_Prefs);

		ConsoliGSSUtills.hideBanner ();
		// A stored level above the array length skips activation, but the loading screen and
		// narration below still start.
		if (selectedLevel_Prefs <= totalLevels.Length) {
			loadNextLevel (selectedLevel_Prefs);
		}
		// Runs the 2 s loading screen, then the narration for selectedLevel_Prefs.
		StartCoroutine (loadScreenDisplay ());


		// Level 4 opens with the cave variant of heavy rain and level 2 with open-air normal rain.
		// The rain flags are not set here, so toggleIsInCaveAndUpdate swaps nothing until one of
		// the Apply methods runs.
		if (selectedLevel_Prefs == 4) {
			rainHeavyFromCave.SetActive (true);
			rainHeavy.SetActive (false);
		}
		if (selectedLevel_Prefs == 2) {
			rainNormal.SetActive (true);
			rainNormalFromCave.SetActive (false);
		}

	}
	//Wild Survival

	public void UpdateHealthBar(float amount)
	{
		// Image clamps fillAmount to 0..1, so callers can add freely: level 2's fire adds 0.25 to
		// the 0.4 set by its narration, giving 0.65.
		HealthBar.fillAmount = amount;
	}

	/// <summary>
	/// Hides the gameplay buttons for the loading screen. They come back only through
	/// Ok_dailoug_pressed after the objective dialog, or through resume_game_play.
	/// </summary>
	IEnumerator loadScreenDisplay()
	{
		hide_all_game_play_buttons (); 
		loadingScreenObject.SetActive (true);
		yield return new WaitForSeconds (2.0f);
		loadingScreenObject.SetActive (false);

		HideMapObject ();
		// The map is hidden first; most level branches of the narration turn it back on when they
		// finish.
		StartCoroutine (StartShowingLevelDescriptions (selectedLevel_Prefs));


	}

	public void ApplyHeavyRain()
	{
		// Inside the cave both open-air rain effects stay off and the cave's heavy rain replaces
		// its normal rain; the heavy-rain state is recorded so leaving the cave turns the heavy
		// rain back on.
		if (isInCave) 
		{
			rainHeavy.SetActive (false);
			rainNormal.SetActive (false);
			rainHeavyFromCave.SetActive (true);
			rainNormalFromCave.SetActive (false);
		} 
		else 
		{
			rainHeavy.SetActive (true);
			rainNormal.SetActive (false);
		}
		// Sky, flags, thunder sound and the dimmed light (0.35) are applied whether or not the
		// player is in the cave.
		RenderSettings.skybox = cloudySkyMat;
		isRainingHeavy = true;
		isRainingNormal = false;
		SoundManager_Script._instance.rainAndThunderSound ();
		MainLight.intensity = 0.35f;

	}
	/// <summary>
	/// Unlike ApplyHeavyRain, it does not check isInCave and leaves the cave rain objects as they
	/// are.
	/// </summary>
	public void ApplyRainNormal()
	{
		rainNormal.SetActive (true);
		rainHeavy.SetActive (false);
		RenderSettings.skybox = cloudySkyMat;
		isRainingHeavy = false;
		isRainingNormal = true;
		SoundManager_Script._instance.rainAndThunderSound ();
		MainLight.intensity = 0.35f;
	}
	/// <summary>
	/// Clearing both rain flags means a later cave toggle swaps no rain objects; any cave rain that
	/// is already active stays on.
	/// </summary>
	public void ApplyCloudyOnly()
	{
		rainHeavy.SetActive (false);
		rainNormal.SetActive (false);
		RenderSettings.skybox = cloudySkyMat;
		isRainingHeavy = false;
		isRainingNormal = false;
		MainLight.intensity = 0.35f;
	}
	/// <summary>
	/// Restores the normal sky and clears the rain flags; light intensity and the cave rain objects
	/// are left as they are.
	/// </summary>
	public void ApplyNormal()
	{
		rainHeavy.SetActive (false);
		rainNormal.SetActive (false);
		RenderSettings.skybox = NormalSkyMat;
		isRainingHeavy = false;
		isRainingNormal = false;
	}
	/// <summary>
	/// Example: heavy rain outdoors, then entering the cave turns rainHeavy off and
	/// rainHeavyFromCave on, and leaving reverses it. With neither rain flag set, only isInCave
	/// changes.
	/// </summary>
	public void toggleIsInCaveAndUpdate()
	{
		isInCave = !isInCave;
		if (isInCave) {
			if (isRainingHeavy) {
				rainHeavyFromCave.SetActive (true);
				rainHeavy.SetActive (false);
			} else if (isRainingNormal) {
				rainNormalFromCave.SetActive (true);
				rainNormal.SetActive (false);
			}
		}
		else 
		{
			if (isRainingHeavy) {
				rainHeavyFromCave.SetActive (false);
				rainHeavy.SetActive (true);
			} else if (isRainingNormal) {
				rainNormalFromCave.SetActive (false);
				rainNormal.SetActive (true);
			}
		}
	}

	/// <summary>
	/// Writes to the Text on the first child of the dialog's first child, the same path
	/// objective_text uses, so the dialog's hierarchy must keep that order.
	/// </summary>
	public void SecondaryObjective(string obj)
	{
		objective_dailoug.transform.GetChild(0).GetChild(0).GetComponent<Text>().text= obj;
		objective_dailoug.SetActive(true);
	}


	public void showDoorFireBtn()
	{
		FireBtn.SetActive(true);
	}

	/// <summary>
	/// Example: 3 of 5 shows "3 / 5". Completion fires only on exact equality, and
	/// level_complete_dailoug ignores repeats once the level has ended.
	/// </summary>
	public void UpdateTargets(int TargetKilled,int TotalTargets)
	{
		Targets.text = TargetKilled.ToString() + " / " + TotalTargets.ToString();
		if(TargetKilled == TotalTargets)
		{
			level_complete_dailoug();
		}
	}
	/// <summary>
	/// Only levels 2 and 7 start a fire routine. The button is hidden in every case, so one press
	/// starts at most one routine.
	/// </summary>
	public void FireBurnButtonPressed()
	{

		if (SoundManager_Script._instance != null) 
		{
			SoundManager_Script._instance.buttonClickSound();
		}

		if (selectedLevel_Prefs == 2) 
		{
			StartFireBurnRoutineLevel2();
		}
		if (selectedLevel_Prefs == 7) 
		{
			StartFireBurnRoutineLevel7();
		}
		FireBtn.SetActive (false);
	
	}


	/// <summary>
	/// Switches between the first rowing control set and the regular controls; the two are always
	/// set to opposite states.
	/// </summary>
	public void showRaftControls()
	{
		RaftRowingControls.SetActive (true);
		ControlsToHideForRafting.SetActive (false);
	
	}
	public void hideRaftControls()
	{
		RaftRowingControls.SetActive (false);
		ControlsToHideForRafting.SetActive (true);
	}
	/// <summary>
	/// Escape, which is also the Android back key, opens the pause dialog at any time, including
	/// over an end panel.
	/// </summary>
	void Update()
	{
		if( Input.GetKeyDown(KeyCode.Escape) ) 
		{
			pause_game_play ();
		}





		if(level_complete_test)
		{
			level_complete_test = false;
			level_complete_dailoug();
		}
		if(level_fail_test)
		{
			level_fail_test = false;
			level_fail_dailoug();
		}
		//Wild Survival



	}

	/// <summary>
	/// Logs the event and opens the rating URL supplied by the ad library's singleton.
	/// </summary>
	public void rateUSButton()
	{
		if (SoundManager_Script._instance != null) 
		{
			SoundManager_Script._instance.buttonClickSound();
		}
		ConsoliAds.Instance.LogScreen ("User Rated from Gameplay");
		Application.OpenURL(ConsoliAds.Instance.RateUsURL());
	}



	public void GameEndRoutine()
	{
		StartCoroutine (GameEnd ());
	}
	/// <summary>
	/// The goodbye text runs in its own coroutine for 3 s, so it disappears at about the same time
	/// the completion panel appears.
	/// </summary>
	IEnumerator GameEnd()
	{
		StartCoroutine (StartShowingDescriptions ("Good bye Survival ... !"));
		yield return new WaitForSeconds (3);
		level_complete_dailoug ();
	}




	public void ShowMapObject()
	{
		MapObject.SetActive (true);
	}

	public void HideMapObject()
	{
		MapObject.SetActive (false);
	}
	/// <summary>
	/// gp_1 to gp_3 are toggled together by every caller, so they act as one group of on-screen
	/// controls.
	/// </summary>
	public void hide_all_game_play_buttons()
	{
		gp_1.SetActive (false);
		gp_2.SetActive (false);
		gp_3.SetActive (false);
	}
	public void show_all_game_play_buttons()
	{
		gp_1.SetActive (true);
		gp_2.SetActive (true);
		gp_3.SetActive (true);
	}

	/// <summary>
	/// Hides the narration background left over from the level description, then opens the dialog
	/// and fills in its text.
	/// </summary>
	void display_objective_dailoug()
	{
		descBg.SetActive (false);
		objective_dailoug.SetActive (true);
		objective_text ();
	}

	/// <summary>
	/// Each level from 1 to 10 sets its own text; any other level number leaves whatever text the
	/// dialog already had.
	/// </summary>
	void objective_text()
	{
		if(selectedLevel_Prefs == 1)
		{
			objective_dailoug.transform.GetChild(0).GetChild(0).GetComponent<Text>().text="Row this wood ramp towards that island !";
		}
		if (selectedLevel_Prefs == 2) 
		{
			objective_dailoug.transform.GetChild(0).GetChild(0).GetComponent<Text>().text="Find some shelter i.e. some cave !";
		}
		if(selectedLevel_Prefs == 3)
		{
			objective_dailoug.transform.GetChild(0).GetChild(0).GetComponent<Text>().text="Find resources, craft a bow and hunt for your food!";
		}
		if(selectedLevel_Prefs == 4)
		{
			objective_dailoug.transform.GetChild(0).GetChild(0).GetComponent<Text>().text="Kill this predator using your bow!";
		}
		if(selectedLevel_Prefs == 5)
		{
			objective_dailoug.transform.GetChild(0).GetChild(0).GetComponent<Text>().text="Find resources, craft a hammer and build fance for protection from animals!";
		}
		if(selectedLevel_Prefs == 6)
		{
			objective_dailoug.transform.GetChild(0).GetChild(0).GetComponent<Text>().text="Hunt for your food!";
		}
		if(selectedLevel_Prefs == 7)
		{
			objective_dailoug.transform.GetChild(0).GetChild(0).GetComponent<Text>().text="Burn fire for signal!";
		}
		if (selectedLevel_Prefs == 8) 
		{
			objective_dailoug.transform.GetChild(0).GetChild(0).GetComponent<Text>().text="You are tired of this island, Cut woods, build your raft!";
		}
		if (selectedLevel_Prefs == 9) 
		{
			objective_dailoug.transform.GetChild(0).GetChild(0).GetComponent<Text>().text="Row your raft away!";
		}
		if (selectedLevel_Prefs == 10) 
		{
			objective_dailoug.transform.GetChild(0).GetChild(0).GetComponent<Text>().text="Now your can see the ship, row your raft towards it, Stay away from sharks!";
		}
	}
	/// <summary>
	/// Levels 1 and 10 leave the gameplay buttons hidden. Every other level gets them back 2 s
	/// after the dialog closes, through disable_game_play_buttons_on_start.
	/// </summary>
	public void Ok_dailoug_pressed()
	{
		objective_dailoug.SetActive (false);
		if (SoundManager_Script._instance != null) 
		{
			SoundManager_Script._instance.buttonClickSound();
		}
		//Wild Survival

		if (selectedLevel_Prefs == 1 || selectedLevel_Prefs == 10) 
		{
		} 
		else 
		{
			StartCoroutine (disable_game_play_buttons_on_start (2.0f));
		}

		if (descBg.activeSelf) 
		{
			descBg.SetActive (false);
		}
		//Wild Survival
	}

	//Wild Survival
	IEnumerator StartShowingDescriptions(string descriptionStr)
	{
		// Shows one line for 3 s and then hides the panel. Overlapping calls share the same
		// objects, so the first call to finish also hides the text of a later one.
		descBg.SetActive (true);
		description.gameObject.SetActive (true);
		description.text = string.Empty;
		description.text = descriptionStr;
		yield return new WaitForSeconds (3.0f);
		description.gameObject.SetActive (false);
		descBg.SetActive (false);
	}
	IEnumerator StartShowingLevelDescriptions(int level)
	{
		if (level == 1) 
		{
			UpdateHealthBar (0.4f);
			descBg.SetActive (true);
			description.gameObject.SetActive (true);
			yield return new WaitForSeconds (1.0f);
			description.text = "Somewhere in the ocean, near an anonymous island !";
			yield return new WaitForSeconds (3.0f);
			description.text = "Whats going on ! Where am i ?";
			yield return new WaitForSeconds (3.0f);
			description.text = "Lets see something to row this thing !";
			yield return new WaitForSeconds (3.0f);
			description.text = string.Empty;
			description.gameObject.SetActive (false);
			descBg.SetActive (false);
		}
		if (level == 2) 
		{
			UpdateHealthBar (0.4f);
			descBg.SetActive (true);
			description.gameObject.SetActive (true);
			yield return new WaitForSeconds (1.0f);
			description.text = "Ah ! Weather is getting bad!";
			yield return new WaitForSeconds (3.0f);
			description.text = "I have to find some shelter !";
			yield return new WaitForSeconds (3.0f);
			description.text = "Lets see for some shade !";
			yield return new WaitForSeconds (3.0f);
			description.text = string.Empty;
			description.gameObject.SetActive (false);
			descBg.SetActive (false);
			MapObject.SetActive (true);

			BowArrowFireBtn.SetActive (false);
			KickBtn.SetActive (false);
			PunchBtn.SetActive (false);
			AxeHit.SetActive (false);
			HammerHit.SetActive (false);
		}
		if (level == 3) 
		{
			UpdateHealthBar (0.5f);
			descBg.SetActive (true);
			description.gameObject.SetActive (true);
			yield return new WaitForSeconds (1.0f);
			description.text = "I need to find something to eat !";
			yield return new WaitForSeconds (3.0f);
			description.text = "I have to go above this hill !";
			yield return new WaitForSeconds (3.0f);
			description.text = "May be there is some thing i can find to eat !";
			yield return new WaitForSeconds (3.0f);
			description.text = string.Empty;
			description.gameObject.SetActive (false);
			descBg.SetActive (false);
			MapObject.SetActive (true);
			BowArrowFireBtn.SetActive (false);
			KickBtn.SetActive (false);
			PunchBtn.SetActive (false);
			AxeHit.SetActive (false);
			HammerHit.SetActive (false);
		}
		if (level == 4) 
		{
			UpdateHealthBar (0.85f);
			descBg.SetActive (true);
			description.gameObject.SetActive (true);
			yield return new WaitForSeconds (1.0f);
			description.text = "Roars, roars ..... OutSide the cave !";
			yield return new WaitForSeconds (3.0f);
			description.text = "What is this noise !";
			yield return new WaitForSeconds (3.0f);
			description.text = "I think i have unwelcomed guests, I have to fight for my life !";
			yield return new WaitForSeconds (3.0f);
			description.text = string.Empty;
			description.gameObject.SetActive (false);
			descBg.SetActive (false);
			// The sleeping character is swapped for the playable one with the bow already equipped
			// through the Animator's "isEquipeBow" bool, so this level needs no crafting.
			RaftCharacterSleeping.SetActive (false);
			RaftCharacterGamePlay.SetActive (true);
			RaftCharBow.SetActive(true);
			BowArrowFireBtn.SetActive (true);
			KickBtn.SetActive (false);
			PunchBtn.SetActive (false);
			BowTargetCross.SetActive (true);
			AxeHit.SetActive (false);
			HammerHit.SetActive (false);
			MapObject.SetActive (true);
			RaftCharacterGamePlay.GetComponent<Animator> ().SetBool ("isEquipeBow", true);
		}
		if (level == 5) 
		{
			UpdateHealthBar (0.6f);
			// These are turned off before the narration, so the bow and crosshair never show
			// during level 5.
			BowArrowFireBtn.SetActive (false);
			BowTargetCross.SetActive (false);
			descBg.SetActive (true);
			description.gameObject.SetActive (true);
			yield return new WaitForSeconds (1.0f);
			description.text = "Thanks God i survived!";
			yield return new WaitForSeconds (3.0f);
			description.text = "I have to buid a fance !";
			yield return new WaitForSeconds (3.0f);
			description.text = "I have to craft a hammer, lets find resources and craft one !";
			yield return new WaitForSeconds (3.0f);
			description.text = "I will use that hammer to build fance !";
			yield return new WaitForSeconds (3.0f);
			description.text = string.Empty;
			description.gameObject.SetActive (false);
			descBg.SetActive (false);
			MapObject.SetActive (true);
			KickBtn.SetActive (false);
			PunchBtn.SetActive (false);
			AxeHit.SetActive (false);
			HammerHit.SetActive (false);
			UpdateHealthBar (0.6f);
		}
		if (level == 6) 
		{
			UpdateHealthBar (0.6f);
			descBg.SetActive (true);
			description.gameObject.SetActive (true);
			yield return new WaitForSeconds (1.0f);
			description.text = "My God! this hunger is killing me !";
			yield return new WaitForSeconds (3.0f);
			description.text = "Lets try my luck !";
			yield return new WaitForSeconds (3.0f);
			description.text = string.Empty;
			description.gameObject.SetActive (false);
			descBg.SetActive (false);
			// Same swap to the armed, playable character as level 4, since level 6 is also a bow
			// hunt.
			RaftCharacterSleeping.SetActive (false);
			RaftCharacterGamePlay.SetActive (true);
			RaftCharBow.SetActive(true);
			BowArrowFireBtn.SetActive (true);
			KickBtn.SetActive (false);
			PunchBtn.SetActive (false);
			RaftCharBow.SetActive(true);
			BowTargetCross.SetActive (true);
			AxeHit.SetActive (false);
			HammerHit.SetActive (false);
			MapObject.SetActive (true);
			RaftCharacterGamePlay.GetComponent<Animator> ().SetBool ("isEquipeBow", true);
		}
		if(level == 7)
		{
			UpdateHealthBar (0.9f);
			descBg.SetActive (true);
			description.gameObject.SetActive (true);
			yield return new WaitForSeconds (1.0f);
			description.text = "I dont wana stay here all my life !";
			yield return new WaitForSeconds (3.0f);
			description.text = "I will burn some fire signal first !";
			yield return new WaitForSeconds (3.0f);
			description.text = "May be some ship crossing by can help me !";
			yield return new WaitForSeconds (3.0f);
			description.text = "Lets go !";
			yield return new WaitForSeconds (3.0f);
			description.text = string.Empty;
			description.gameObject.SetActive (false);
			MapObject.SetActive (true);
			KickBtn.SetActive (false);
			PunchBtn.SetActive (false);
			BowArrowFireBtn.SetActive (false);
			AxeHit.SetActive (false);
			HammerHit.SetActive (false);
			descBg.SetActive (false);
		}
		if (level == 8) 
		{
			UpdateHealthBar (0.9f);
			descBg.SetActive (true);
			description.gameObject.SetActive (true);
			yield return new WaitForSeconds (1.0f);
			description.text = "I will cut some trees and build something that can float over that water !";
			yield return new WaitForSeconds (3.0f);
			description.text = "But before that i need some resource to craft an Axe !";
			yield return new WaitForSeconds (3.0f);
			description.text = string.Empty;
			description.gameObject.SetActive (false);
			AxeHit.SetActive (false);
			HammerHit.SetActive (false);
			BowArrowFireBtn.SetActive (false);
			MapObject.SetActive (true);
			descBg.SetActive (false);
		}
		if (level == 9) 
		{
			UpdateHealthBar (0.9f);
			descBg.SetActive (true);
			// The fireworks show only while the narration runs and are switched off at its end.
			FireWorksObj.SetActive (true);
			description.gameObject.SetActive (true);
			yield return new WaitForSeconds (1.0f);
			description.text = "My goodness ! Where are these fireworks !";
			yield return new WaitForSeconds (3.0f);
			description.text = "There must be some ship nearby !";
			yield return new WaitForSeconds (3.0f);
			description.text = "Lets go to newly built raft and row towards that direction !";
			yield return new WaitForSeconds (3.0f);
			description.text = "I hope i am going back home finally !";
			yield return new WaitForSeconds (3.0f);
			description.text = string.Empty;
			description.gameObject.SetActive (false);
			AxeHit.SetActive (false);
			HammerHit.SetActive (false);
			BowArrowFireBtn.SetActive (false);
			MapObject.SetActive (true);
			descBg.SetActive (false);
			KickBtn.SetActive (false);
			PunchBtn.SetActive (false);
			FireWorksObj.SetActive (false);
			HideCraftPanel ();
		}
		if (level == 10) 
		{
			// The raft, rowing controls and destination are set up before the single narration
			// line, so rowing is possible while the text is still on screen.
			HeavyRainFromRaftCamera.SetActive (true);
			UpdateHealthBar (0.9f);
			RaftObjLevel10.SetActive (true);
			RaftCharacterSleeping.SetActive(false);
			RaftCharacterPadding.SetActive(true);
			DestinationLevl1.SetActive (true);
			hide_all_game_play_buttons ();
			RaftRowingControls3.SetActive (true);
			ControlsToHideForRafting.SetActive (false);

			// The Animator's "isRafting" bool starts false, the same as at the level 9 escape.
			_instance.RaftCharacterPaddingLvl10.GetComponent<Animator>().SetBool("isRafting",false);

			descBg.SetActive (true);
			description.gameObject.SetActive (true);
			yield return new WaitForSeconds (1.0f);
			description.text = "Lets finaly row this raft towards that ship !";
			yield return new WaitForSeconds (3.0f);
			descBg.SetActive (false);
			description.text = string.Empty;
			description.gameObject.SetActive (false);
			KickBtn.SetActive (false);
			PunchBtn.SetActive (false);
			AxeHit.SetActive (false);
			HammerHit.SetActive (false);
			BowArrowFireBtn.SetActive (false);
			HideCraftPanel ();
		}
		// Runs after whichever level branch ran.
		sprintBtn.SetActive (false);
		display_objective_dailoug ();
		yield return null;
	}
	public void level_complete_dailoug_Delayed()
	{
		StartCoroutine(LevelCompleteCoRoutine());
	}
	IEnumerator LevelCompleteCoRoutine()
	{
		// Waits 2.5 s of scaled time before completing, so a slowed timeScale also lengthens this
		// wait.
		yield return new WaitForSeconds (2.5f);
		_instance.level_complete_dailoug ();
	}
	/// <summary>
	/// Swaps level 9's dummy raft for the rideable one, shows the second rowing control set in
	/// place of the gameplay buttons and hides the map. It does not end the level itself.
	/// </summary>
	public void StartLevel9EscapeRoutine()
	{
		RaftPaddingRainNormalLvl9.SetActive (true);
		RaftDummyLvl9.SetActive (false);
		RaftObjLevel9.SetActive (true);
		RaftCharacterSleeping.SetActive(false);
		RaftCharacterPadding.SetActive(true);
		DestinationLevl1.SetActive (true);
		hide_all_game_play_buttons ();
		RaftRowingControls2.SetActive (true);

		RaftPaddingRainNormalLvl9.SetActive (true);

		_instance.RaftCharacterPaddingLvl9.GetComponent<Animator>().SetBool("isRafting",false);
		MapObject.SetActive (false);
	}

	/// <summary>
	/// Hides the level 10 object, darkens the scene the same way the rain methods do, and shows the
	/// end scene with a goodbye line; completion comes from a separate call such as GameEndRoutine.
	/// </summary>
	public void StartLevel10Routine()
	{
		Level10Obj.SetActive (false);
		RenderSettings.skybox = _instance.cloudySkyMat;
		RaftRowingControls3.SetActive (false);
		_instance.MainLight.intensity = 0.35f;
		GameEndScene.SetActive (true);
		StartCoroutine (StartShowingDescriptions ("Good bye island ... !"));

	}
	/// <summary>
	/// Always hides the craft panel. Only levels 3, 5 and 8 then give an item: a bow with its fire
	/// button and crosshair, a hammer with the fence spot, or an axe with the first tree marker.
	/// </summary>
	public void CraftItem()
	{
		HideCraftPanel ();
		if (selectedLevel_Prefs == 3) 
		{
			RaftCharBow.SetActive (true);
			BowArrowFireBtn.SetActive (true);
			KickBtn.SetActive (false);
			PunchBtn.SetActive (false);
			BowTargetCross.SetActive (true);
			RaftCharacterGamePlay.GetComponent<Animator> ().SetBool ("isEquipeBow", true);
		} 
		if (selectedLevel_Prefs == 4) 
		{

		} 
		if (selectedLevel_Prefs == 5) 
		{
			RaftCharHammer.SetActive (true);
			FencePosition.SetActive (true);
			StartCoroutine (StartShowingDescriptions ("Go to the spot near cave and start building Fence !"));
			RaftCharacterGamePlay.GetComponent<Animator> ().SetBool ("isEquipeHammer", true);
			KickBtn.SetActive (false);
			PunchBtn.SetActive (false);
		}
		if (selectedLevel_Prefs == 8) 
		{
			RaftCharAxe.SetActive (true);
			KickBtn.SetActive (false);
			PunchBtn.SetActive (false);
			TreeDestin1.SetActive (true);
		}
	}
	/// <summary>
	/// Hits 3, 6, 9, 12 and 15 reveal fence segments 1 to 5, and the fifteenth hit also completes
	/// the level. Each hit sets "isHitting", and ScheduleHitAnimationFalse clears it 2 s later.
	/// </summary>
	public void HammerHitCallback()
	{
		hammerHitCounter ++;
		RaftCharacterGamePlay.GetComponent<Animator> ().SetBool ("isHitting", true);
		if (hammerHitCounter == 3)
		{
			MakeFenceScriptObj.ShowFence1 ();
		}
		if (hammerHitCounter == 6)
		{
			MakeFenceScriptObj.ShowFence2 ();
		}
		if (hammerHitCounter == 9)
		{
			MakeFenceScriptObj.ShowFence3 ();
		}
		if (hammerHitCounter == 12)
		{
			MakeFenceScriptObj.ShowFence4 ();
		}
		if (hammerHitCounter == 15)
		{
			MakeFenceScriptObj.ShowFence5 ();	
			level_complete_dailoug ();
		}
			StartCoroutine(ScheduleHitAnimationFalse());
	}

	/// <summary>
	/// The hit goes to whichever tree marker is active, tree one first. With neither marker active,
	/// only the animation reset is scheduled.
	/// </summary>
	public void AxeHitCallback()
	{
		if (TreeDestin1.activeSelf) 
		{
			AxeHitCallbackTree1();
		} 
		else if (TreeDestin2.activeSelf) 
		{
			AxeHitCallbackTree2 ();
		}
		StartCoroutine(ScheduleHitAnimationFalse());
	}

	/// <summary>
	/// Progress fill rises 0.2 every third hit (3 → 0.2 … 15 → 1.0). At fifteen the counter resets
	/// and the marker moves to tree two. The bar is hidden and emptied, and the character gets back
	/// the gameplay animator together with its third-person controller and the camera's controller
	/// component.
	/// </summary>
	public void AxeHitCallbackTree1()
	{
		AxeHitCounter ++;
		RaftCharacterGamePlay.GetComponent<Animator> ().SetBool ("isHitting", true);
		workProgress.SetActive (true);
		if(AxeHitCounter == 3)
		{
			workProgress.GetComponent<Image>().fillAmount = 0.2f;
		}
		if(AxeHitCounter == 6)
		{
			workProgress.GetComponent<Image>().fillAmount = 0.4f;
		}
		if(AxeHitCounter == 9)
		{
			workProgress.GetComponent<Image>().fillAmount = 0.6f;
		}
		if(AxeHitCounter == 12)
		{
			workProgress.GetComponent<Image>().fillAmount = 0.8f;
		}
		if(AxeHitCounter == 15)
		{
			workProgress.GetComponent<Image>().fillAmount = 1f;
			AxeHitCounter = 0;
			TreeDestin1.SetActive (false);
			TreeDestin2.SetActive (true);
			TreeCuttingScriptObj.Tree1CutDone ();
			workProgress.SetActive (false);
			workProgress.GetComponent<Image>().fillAmount = 0;
			AxeHit.SetActive (false);

			_instance.RaftCharacterGamePlay.GetComponent<Animator>().runtimeAnimatorController=_instance.RaftGamePlayAnimator;
			_instance.RaftCharacterGamePlay.GetComponent<Opsive.ThirdPersonController.Wrappers.ControllerHandler>().enabled = true;
			_instance.MainCameraGame.GetComponent<Opsive.ThirdPersonController.Wrappers.CameraController>().enabled = true;
			StartCoroutine (StartShowingDescriptions ("Cut other tree now!"));
		}
	}

	/// <summary>
	/// Same 0.2-per-three-hits progress as tree one. At fifteen both markers are cleared and the
	/// level completes, and the counter is not reset.
	/// </summary>
	public void AxeHitCallbackTree2()
	{
		AxeHitCounter ++;
		workProgress.SetActive (true);
		RaftCharacterGamePlay.GetComponent<Animator> ().SetBool ("isHitting", true);
		if(AxeHitCounter == 3)
		{
			workProgress.GetComponent<Image>().fillAmount = 0.2f;
		}
		if(AxeHitCounter == 6)
		{
			workProgress.GetComponent<Image>().fillAmount = 0.4f;
		}
		if(AxeHitCounter == 9)
		{
			workProgress.GetComponent<Image>().fillAmount = 0.6f;
		}
		if(AxeHitCounter == 12)
		{
			workProgress.GetComponent<Image>().fillAmount = 0.8f;
		}
		if(AxeHitCounter == 15)
		{
			workProgress.GetComponent<Image>().fillAmount = 1f;
			TreeDestin1.SetActive (false);
			TreeDestin2.SetActive (false);
			TreeCuttingScriptObj.Tree2CutDone ();
			workProgress.SetActive (false);
			workProgress.GetComponent<Image>().fillAmount = 0;
			level_complete_dailoug ();
		}
	}

	/// <summary>
	/// Every hit starts its own timer. If two hits land less than 2 s apart, the first timer clears
	/// "isHitting" while the second hit's animation is still meant to run.
	/// </summary>
	IEnumerator ScheduleHitAnimationFalse()
	{
		yield return new WaitForSeconds (2.0f);
		RaftCharacterGamePlay.GetComponent<Animator> ().SetBool ("isHitting", false);
	}


	/// <summary>
	/// Called with running pickup counts, and it opens the panel on every call. Example: Wood 2 and
	/// Rope 1 meets the threshold of 2 and 1, so the craft button shows; Wood 1 hides it again.
	/// Level 2 skips the button: it shows the route back to the cave and a hint instead.
	/// </summary>
	public void UpdateCraftInfo(string item1Name, string item2Name, int item1Collected, int item2Collected)
	{
		ShowCraftPanel ();

		if (selectedLevel_Prefs == 3) { //For L#3 the hardcoding is on item names
			item1Name = "Wood";
			item2Name = "Rope";
		}
			
		item1Status.text = item1Name + " :: " + item1Collected + "";
		item2Status.text = item2Name + " :: " + item2Collected + "";

		if (item1Collected >= 2 && item2Collected >= 1) {
			if (selectedLevel_Prefs == 2) { //L#2 has no bow and arrow and thus, no craft button to display. Rather, display a victory msg.
				HideCraftPanel ();
				DestinationLevl2.SetActive (true);
				StartCoroutine (StartShowingDescriptions ("Lets go back to cave and burn fire !"));
			}
			else {
				craftBtn.SetActive (true);
			}
		} else {
			craftBtn.SetActive (false);
		}
	}

	public void ShowCraftPanel()
	{
		CraftPanel.SetActive (true);
	}
	public void HideCraftPanel()
	{
		CraftPanel.SetActive (false);
	}

	public void StartFireBurnRoutineLevel2()
	{
		StartCoroutine (FireBurningRoutineLvl2 ());
	}
	/// <summary>
	/// Timeline: after 0.5 s the progress bar gains 0.5 and the fire appears, after another 2 s its
	/// first child turns on and the bar gains 0.5 more, then after 0.5 s the bar hides and health
	/// rises 0.25, and 5 s later the level completes (8 s in all). Progress is added, not set, so
	/// the bar reaches full only if it started empty.
	/// </summary>
	IEnumerator FireBurningRoutineLvl2()
	{
		workProgress.SetActive (true);
		yield return new WaitForSeconds(0.5f);
		workProgress.GetComponent<Image> ().fillAmount += 0.5f;
		fireObjLvl2.SetActive (true);
		yield return new WaitForSeconds(2.0f);
		fireObjLvl2.transform.GetChild (0).gameObject.SetActive (true);
		workProgress.GetComponent<Image> ().fillAmount += 0.5f;
		yield return new WaitForSeconds(0.5f);
		workProgress.SetActive (false);
		HealthBar.fillAmount += 0.25f;
		yield return new WaitForSeconds (5.0f);
		level_complete_dailoug ();
	}

	public void StartFireBurnRoutineLevel7()
	{
		StartCoroutine (FireBurningRoutineLvl7 ());
	}
	/// <summary>
	/// Same steps as level 2 but with a 2 s first wait and no health gain, so completion comes 9.5
	/// s after the press.
	/// </summary>
	IEnumerator FireBurningRoutineLvl7()
	{
		workProgress.SetActive (true);
		yield return new WaitForSeconds(2.0f);
		workProgress.GetComponent<Image> ().fillAmount += 0.5f;
		fireObjLvl7.SetActive (true);
		yield return new WaitForSeconds(2.0f);
		fireObjLvl7.transform.GetChild (0).gameObject.SetActive (true);
		workProgress.GetComponent<Image> ().fillAmount += 0.5f;
		yield return new WaitForSeconds(0.5f);
		workProgress.SetActive (false);
		yield return new WaitForSeconds (5.0f);
		level_complete_dailoug();
	}
		




	//Wild Survival

	IEnumerator disable_game_play_buttons_on_start(float disable_time)
	{
		// The buttons are shown after the wait; nothing is disabled here.
		yield return new WaitForSeconds (disable_time);
		show_all_game_play_buttons ();
	}
		
		
	/// <summary>
	/// The pause dialog shows at once, but the ad request and freeze come 1.1 s later through
	/// timeScalePauseDelay. The wait still runs at full speed because timeScale is 1 until then.
	/// </summary>
	public void pause_game_play()
	{
		if (SoundManager_Script._instance != null) 
		{
			SoundManager_Script._instance.buttonClickSound();
			SoundManager_Script._instance.gp_Sound_Stop();
		}
		hide_all_game_play_buttons ();
		pause_dailoug.SetActive (true);
		StartCoroutine (timeScalePauseDelay());


		delayActive = true;

	}
		
	IEnumerator timeScalePauseDelay()
	{
		yield return new WaitForSeconds(1.1f);
		Debug.Log("Interstitial Call Sent Now Show Ad = Pause Interstitial");
		// The ad request goes out even if the player resumed during the wait; only the freeze
		// below depends on delayActive.
		ConsoliGSSUtills.showAd(3);
		if(delayActive)
		{
			// Time is slowed to near zero rather than stopped; resume, restart, home and next put
			// delayActive back to false, and the first three also reset timeScale to 1.
			Time.timeScale = 0.0000001F;
		}
	}
	IEnumerator timeScaleCompleteFailDelay()
	{
		yield return new WaitForSeconds(1.5f);
		// showAds goes through the displayAdsOnce guard, so a second end-of-level delay does not
		// request another ad.
		showAds();
		if(delayActive)
		{
			Time.timeScale = 0.0000001F;
		}
	}

	public void resume_game_play()
	{
		if (SoundManager_Script._instance != null) 
		{
			SoundManager_Script._instance.buttonClickSound();
			SoundManager_Script._instance.gp_Sound_Resume();
		}
		show_all_game_play_buttons ();

		// Clearing the flag before the 1.1 s wait ends stops the pending freeze from applying
		// after resuming.
		delayActive = false;

		Time.timeScale = 1f;
		pause_dailoug.SetActive (false);
	}

	public void restart_game_play()
	{
		if (SoundManager_Script._instance != null) 
		{
			SoundManager_Script._instance.buttonClickSound();
		}

		delayActive = false;
		Time.timeScale = 1f;

		// Reloads the current scene by build index. Awake then reads the same Selected_level, so
		// the same level restarts.
		SceneManager.LoadScene (SceneManager.GetActiveScene ().buildIndex);
	}
	public void home()
	{
		if (SoundManager_Script._instance != null) 
		{
			SoundManager_Script._instance.buttonClickSound();
		}


		delayActive = false;
		Time.timeScale = 1f;
		// Scene build index 1 is also the target of next_button_pressed past the last level.
		SceneManager.LoadScene (1);
	}
	public void not_now_rate()
	{
		if (SoundManager_Script._instance != null) 
		{
			SoundManager_Script._instance.buttonClickSound();
		}
		rate_us_dialoug.SetActive (false);
		// Closing the rating prompt shows the completion panel and starts the delayed ad and
		// freeze that level_complete_dailoug skipped while the prompt was up.
		level_complete.SetActive (true); 

		delayActive = true;
		StartCoroutine(timeScaleCompleteFailDelay());
	}
	//Wild Survival



	public void level_fail_dailoug()
	{
		// Only the first outcome counts: once either a fail or a completion has run, later calls
		// do nothing.
		if (level_complete_or_fail_event == false) 
		{
			ConsoliGSSUtills.logScreen("User Failed LevelNo : " + selectedLevel_Prefs);

			level_complete_or_fail_event = true;
			if (SoundManager_Script._instance != null) 
			{
				SoundManager_Script._instance.gp_Sound_Stop();
				SoundManager_Script._instance.levelFail_Or_CompleteSound (SoundManager_Script._instance.levelFail);
			}
			hide_all_game_play_buttons ();
			Handheld.Vibrate ();
			// The fail panel appears at once, while the ad and freeze follow 1.5 s later unless a
			// button clears delayActive first.
			delayActive = true;
			StartCoroutine(timeScaleCompleteFailDelay());
			level_fail.SetActive (true);
		}
	}

	//Wild Survival
	public void level_complete_dailoug()
	{
		// Setting the flag first makes any later call to either outcome method return early,
		// including repeats from UpdateTargets or the hit counters.
		if (level_complete_or_fail_event == false) 
		{
			level_complete_or_fail_event = true;

			ConsoliGSSUtills.logScreen("User Completed LevelNo : " + selectedLevel_Prefs);

			// Progress unlocks only when the highest unlocked level is replayed and won. Example:
			// with selected 3 and unlocked 3, unlockLevel becomes 4; winning level 2 with unlocked
			// 4 changes nothing.
			if(PlayerPrefs.GetInt("Selected_level",1)== PlayerPrefs.GetInt("unlockLevel",1) )
			{
				PlayerPrefs.SetInt ("unlockLevel", PlayerPrefs.GetInt ("unlockLevel", 1) + 1);
				unlockedLevel_Prefs = PlayerPrefs.GetInt("unlockLevel",1);
			}

			// After the last level the fourth child of the complete panel is hidden, so no further
			// level is offered from this panel.
			if(selectedLevel_Prefs >= totalLevels.Length - 1)
			{
				level_complete.transform.GetChild(3).gameObject.SetActive(false);
			}

			Handheld.Vibrate ();
			if (SoundManager_Script._instance != null) 
			{
				SoundManager_Script._instance.gp_Sound_Stop();
				SoundManager_Script._instance.levelFail_Or_CompleteSound (SoundManager_Script._instance.levelComplete);
			}
			hide_all_game_play_buttons ();
			// On level 3, the first completion ever shows the rating prompt and leaves the panel,
			// ad and freeze to not_now_rate. Later level 3 wins, and every other level, show the
			// panel and start the delay right away.
			if(PlayerPrefs.GetInt("Selected_level",1) == 3)
			{
			
				if (PlayerPrefs.GetInt ("rateDialoug_show") != 1) {
					PlayerPrefs.SetInt ("rateDialoug_show", 1);
					rate_us_dialoug.SetActive (true);
				}
				else
				{
					delayActive = true;
					StartCoroutine(timeScaleCompleteFailDelay());

					rate_us_dialoug.SetActive (false);
					level_complete.SetActive (true); 
				}			
			}
			else
			{
				delayActive = true;
				StartCoroutine(timeScaleCompleteFailDelay());

				rate_us_dialoug.SetActive (false);
				level_complete.SetActive (true);
			}

		}
	}

	//Wild Survival
	public void next_button_pressed()
	{
		// Clearing delayActive stops a pending end-of-level freeze from applying if the button is
		// pressed within the 1.5 s wait.
		if (SoundManager_Script._instance != null) 
		{
			SoundManager_Script._instance.buttonClickSound();
		}

		delayActive = false;

		// Below the array length the stored level goes up by one and the scene reloads. Example
		// with 11 slots: finishing level 10 stores 11 and reloads, then Awake passes 11 to
		// loadNextLevel, which loads the main menu.
		if (selectedLevel_Prefs < totalLevels.Length) 
		{
			PlayerPrefs.SetInt ("Selected_level", PlayerPrefs.GetInt ("Selected_level", 1) + 1);
			selectedLevel_Prefs = PlayerPrefs.GetInt ("Selected_level",1);

			SceneManager.LoadScene (SceneManager.GetActiveScene ().buildIndex);
		}
		else
		{
			// Past the last level these prefs are set for the scene loaded next, and the player is
			// sent to build index 1 instead of another level.
			PlayerPrefs.SetString("Coming_From_GP","Yes");
			PlayerPrefs.SetInt ("ChartBoastPart", 0);

			SceneManager.LoadScene (1);
		}
	}
	/// <summary>
	/// Uses the level number directly as the array index, so slot N holds level N's root object.
	/// </summary>
	private void loadNextLevel(int levelNumber)
	{
		// Past the last level the menu is loaded instead of a level.
		if (levelNumber == 11) 
		{
			Application.LoadLevel ("Main_Menu");
			return;
		}
		// The index must be less than totalLevels.Length, so the array needs one more slot than
		// the highest level number.
		totalLevels [levelNumber].SetActive (true);
	}

	/// <summary>
	/// Sets the pref back to the value Awake gives it, then makes the one end-of-level ad request
	/// this scene allows.
	/// </summary>
	private void showAds()
	{
		if(displayAdsOnce == false)
		{
			displayAdsOnce = true;
			PlayerPrefs.SetInt ("ChartBoastPart",1);
			Debug.Log("Interstitial Call Sent Now Show Ad = Gameplay(Fail/Complete) Interstitial");
			ConsoliGSSUtills.showAd(2);
		}


	}
}
