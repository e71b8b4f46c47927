/*
 * Runs the main menu and level selection screens. Level progress lives in PlayerPrefs: unlockLevel
 * starts at 1 and is raised by the unlock-all purchase and by rewarded videos, and levelCheck
 * turns it into interactable level buttons. PlayLevel stores Selected_level, which LevelHandler
 * reads. Purchases go out through handlerIAPItem and come back through PurchaseSuccessful and
 * PurchaseCanceled, where SKU 0 removes ads and SKU 1 unlocks all levels. Coming_From_GP, checked
 * in Start, sends the menu straight to level selection and arms an ad for the next return to the
 * main menu.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class Menus_Script_Handler : MonoBehaviour,IGSSInAppPurchases {

    public GameObject PlayButton,inAppSheet;

    public GameObject RemoveAdsButton, loadingScreenObject;
    public GameObject main_menu_screen,level_selection;
    public GameObject unlockAllButton,restore,noAbout_US_MoreApps;
    public GameObject aboutUs_Dialoug, aboutUsButton;
    public string aboutUs_text;
    public Text aboutUs_Text_UI;

    public GameObject settings_Dialoug;
    public GameObject lowCheck,mediumCheck,highCheck;

    public string fb_Link;
    public string youTube_Link;
    public string gPlus_Link;
    public string twitterLink;

    public GameObject[] level;
    public int playerPrefUnlockValue;
    Color alphaValue;
    Image img;

    public bool inLevelSelection;
    public bool enableHints_loadingScreen;
    public bool usingAboutUs_Dialoug;
    public bool clearData;

    public PELDERIXInAppPurchases pelderixInApp;

    public Slider volumeSilder_ref;
    public Slider musicSilder_ref;
    public string privacyLink;
    public GameObject consoliAds;

    void OnEnable(){
    }

    void Awake(){
        
        consoliAds.SetActive(true);

        // WaitForSeconds runs on scaled time, so a time scale of 0 carried into this scene would
        // keep loadScreenDisplay from ever hiding the loading screen.
        Time.timeScale = 1.0f;

		if (enableHints_loadingScreen) {

			// Hint_Populate_Data reads this static flag in its Start, so it is set here in Awake,
			// ahead of the Start methods.
			Hint_Populate_Data.enableHints = true;
		} else {

			Hint_Populate_Data.enableHints = false;
		}

        // The flag is forced to false, so the else branch runs whatever the inspector holds, and
        // only the more-apps button shows.
        usingAboutUs_Dialoug = false;

        if(usingAboutUs_Dialoug){
			aboutUs_Text_UI.text = (aboutUs_text);
            aboutUsButton.SetActive(true);
            noAbout_US_MoreApps.SetActive(false);
		}else{
			noAbout_US_MoreApps.SetActive(true);
            aboutUsButton.SetActive(false);
        }

    }

    void Start (){

        // Unlike the button handlers, Start uses SoundManager_Script._instance without a null
        // check, so it must exist when the menu starts.
        SoundManager_Script._instance.playMusic_Sound (SoundManager_Script._instance.mmSound);

        SoundManager_Script._instance.volumeSilder = volumeSilder_ref;
        SoundManager_Script._instance.musicSilder = musicSilder_ref;

        StartCoroutine(loadScreenDisplay());

        // A missing RemoveAds key reads as 0, so the button shows unless the key holds exactly 1.
        if (PlayerPrefs.GetInt ("RemoveAds") == 1) {
			RemoveAdsButton.SetActive(false);
		}else {
			RemoveAdsButton.SetActive(true);
        }

        showMainMenuAds();

        // showMainMenuAds has already run above, so setting ChartBoastPart here makes the next
        // call, from backButton, show the ad. Deleting Coming_From_GP makes the jump to level
        // selection happen once.
        if(PlayerPrefs.GetString("Coming_From_GP").Equals("Yes")){
            playButton();
            PlayerPrefs.DeleteKey("Coming_From_GP");
            PlayerPrefs.SetInt("ChartBoastPart",1);
        }
    }

    public void privacyPolicy(){
        
		if(SoundManager_Script._instance != null)
			SoundManager_Script._instance.buttonClickSound();
		Application.OpenURL (privacyLink);
	}

    //---------------------- MESSAGE BOX ADS SHOW ---------------------------
    void showMainMenuAds(){

        // Both branches show the same ad and only flip MM_Ad_Call between 0 and 1. Clearing
        // ChartBoastPart allows one ad for each time the flag is set to 1.
        if(PlayerPrefs.GetInt("ChartBoastPart") == 1)
        {
            if(PlayerPrefs.GetInt("MM_Ad_Call") == 0)
            {
                ConsoliPELDERIXUtills.showAd(1);
                Debug.Log("Calling 1st ConsoliPELDERIXUtills.showAd = 1");
                PlayerPrefs.SetInt("MM_Ad_Call",1);
            }
            else
            {
                ConsoliPELDERIXUtills.showAd(1);
                Debug.Log("Calling 2nd ConsoliPELDERIXUtills.showAd = 1");
                PlayerPrefs.SetInt("MM_Ad_Call",0);
            }

            PlayerPrefs.SetInt("ChartBoastPart", 0);
        }
    }
    // ----------------------- END MESSAGE BOX -------------------------------

    IEnumerator loadScreenDisplay(){

        Debug.Log("Banner Call Sent Now Show Ad = Banner");
        ConsoliPELDERIXUtills.showBanner();
        loadingScreenObject.SetActive (true);

        // The loading screen stays up for 0.3 seconds of scaled time after the banner request.
        yield return new WaitForSeconds (0.3f);

        loadingScreenObject.SetActive (false);
    }

    void Update(){
        
		// Escape shows the exit ad on the main menu, but returns to the main menu from level
		// selection.
		if (!inLevelSelection) {

			if(Input.GetKeyDown(KeyCode.Escape)){
				Debug.Log ("Interstitial Call Sent Now Show Ad = AppExit Interstitial");
				ConsoliPELDERIXUtills.showExitAd ();
			}
		} else {

			if (Input.GetKeyDown (KeyCode.Escape))
				backButton ();
		}
    }

    //CHECKING FOR MAIN MENU HANDLER
	public void aboutUsMenu_HandlerDialoug (bool temp)
	{
        if (SoundManager_Script._instance != null)
            SoundManager_Script._instance.buttonClickSound();

        if (temp) {
			aboutUs_Dialoug.SetActive (true);
		} else if (!temp) {
			aboutUs_Dialoug.SetActive (false);
		}
    }

	public void settingsDialoug (bool temp)
	{
        if (SoundManager_Script._instance != null)
            SoundManager_Script._instance.buttonClickSound();

        if (temp) {
			settings_Dialoug.SetActive (true);
		} else if (!temp) {
			settings_Dialoug.SetActive (false);
		}
    }

    //Main menu buttons
    public void rateUSButton(){
		if(SoundManager_Script._instance != null)
			SoundManager_Script._instance.buttonClickSound();
		ConsoliAds.Instance.LogScreen ("User Rated from Main Menu Button");
		Application.OpenURL (ConsoliAds.Instance.RateUsURL ());
	}

	public void moreAppsButton(){
		if(SoundManager_Script._instance != null)
			SoundManager_Script._instance.buttonClickSound();
		ConsoliAds.Instance.LogScreen ("User Rated from Main Menu Button");
		Application.OpenURL (ConsoliAds.Instance.MoreFunURL ());
	}

	public void visitFacebook(){
		if(SoundManager_Script._instance != null)
			SoundManager_Script._instance.buttonClickSound();
		Application.OpenURL (fb_Link);
	}

	public void visitYoutube(){
		if(SoundManager_Script._instance != null)
			SoundManager_Script._instance.buttonClickSound();
		Application.OpenURL (youTube_Link);
	}

	public void visitTwitter(){
		if(SoundManager_Script._instance != null)
			SoundManager_Script._instance.buttonClickSound();
		Application.OpenURL (twitterLink);
	}

	public void visitGooglePlus(){
		if(SoundManager_Script._instance != null)
			SoundManager_Script._instance.buttonClickSound();
		Application.OpenURL (gPlus_Link);
	}

    //BUYING CONSOLE
    public void PurchaseSuccessful(string Id)
    {
        // The two checks are separate and need SKUS to hold at least two entries. Unlocking all
        // stores level.Length, the highest count levelCheck can use, so every level button becomes
        // interactable.
        if (Id.Equals(pelderixInApp.SKUS[0].ID))
        {
            ConsoliPELDERIXUtills.logScreen("Remove Ads In Apps Purchased Successfully");
            ConsoliPELDERIXUtills.removeAds();
            RemoveAdsButton.SetActive(false);
        }

        if (Id.Equals(pelderixInApp.SKUS[1].ID))
        {
           ConsoliPELDERIXUtills.logScreen("Unlock All(Levels) In Apps Purchased Successfully");
            PlayerPrefs.SetInt("unlockLevel", level.Length);
           levelCheck();
        }
    }

    public void RemoveAdsButtonPressed()
    {
        if(SoundManager_Script._instance != null)
            SoundManager_Script._instance.buttonClickSound();

        handlerIAPItem(pelderixInApp.SKUS[0].ID);
    }

    //HANDLER
    public void handlerIAPItem(string id)
    {

         // Passes this object, which implements the purchase callbacks PurchaseSuccessful and
         // PurchaseCanceled, as the receiver.
         PELDERIXInAppPurchases.PurchaseItem(id,this);
    }

    public void playButton ()
	{
        if(SoundManager_Script._instance != null)
			SoundManager_Script._instance.buttonClickSound();

        main_menu_screen.SetActive (false);
        level_selection.SetActive (true);

        inLevelSelection = true;

        level_selection_initaliztion ();
    }

    //QUALITY SELCTION CHANGE
    public void changeQuality_Settings(int temp)
	{
        if (SoundManager_Script._instance != null)
            SoundManager_Script._instance.buttonClickSound();

        // Menu choice 1, 2 or 3 picks quality level 1, 3 or 5, and only the high setting turns on
        // 2x anti-aliasing. Any other value just plays the click sound.
        switch (temp) {
		case 1:
			QualitySettings.SetQualityLevel(1,false);
			QualitySettings.vSyncCount = 0;
			QualitySettings.antiAliasing = 0;
			lowCheck.SetActive(true);
			mediumCheck.SetActive(false);
			highCheck.SetActive(false);
                
			break;
		case 2:
			QualitySettings.SetQualityLevel(3,false);
			QualitySettings.vSyncCount = 0;
			QualitySettings.antiAliasing = 0;
			lowCheck.SetActive(false);
			mediumCheck.SetActive(true);
			highCheck.SetActive(false);
                
			break;
		case 3:
			QualitySettings.SetQualityLevel(5,false);
			QualitySettings.vSyncCount = 0;
			QualitySettings.antiAliasing = 2;
			lowCheck.SetActive(false);
			mediumCheck.SetActive(false);
			highCheck.SetActive(true);
                
			break;
		}
    }

    //RESTORE BUTTON
    public void RestoreButtonClick()
    {

    }

    //MAIN LEVEL SELECTION DISPLAY WITH UNLOCK CONCEPT
    public void level_selection_initaliztion()
	{
        Time.timeScale = 1.0f;

		// The unlock-all button is hidden once every level is unlocked; nothing here shows it
		// again.
		if(PlayerPrefs.GetInt("unlockLevel") >= level.Length){
			unlockAllButton.SetActive(false);
		}
			
        ConsoliAds.Instance.LogScreen ("Showing : " + Application.loadedLevelName);

        levelCheck();
    }

	public void levelCheck(){
		// With no key stored, 1 is used, so the first button is enabled. With 3 stored and ten
		// buttons, indices 0 to 2 are enabled. A value beyond the array stops at the last button,
		// and buttons are never disabled here.
		playerPrefUnlockValue = PlayerPrefs.GetInt ("unlockLevel", 1);

		for (int i = 0; i < playerPrefUnlockValue && i < level.Length; i++) {
			level[i].GetComponent<Button>().interactable = true;
		}
	}

    //LEVEL HANDLER INFORMATION
    public void PlayLevel(int levelNumber)
    {
        if(SoundManager_Script._instance != null)
            SoundManager_Script._instance.buttonClickSound();

        loadingScreenObject.SetActive(true);
        // Every level loads the same Level1 scene, and LevelHandler.Start tells them apart by this
        // key.
        PlayerPrefs.SetInt("Selected_level", levelNumber);
        Application.LoadLevel("Level1");
    }

    //REWARDED VIDEOS
    public void WatchVideoPressed()
    {
        if(SoundManager_Script._instance != null)
            SoundManager_Script._instance.buttonClickSound();

        ConsoliPELDERIXUtills.showRewardedVideo();
    }

    public void RewardedVideoShown()
    {
        // Each video adds one with no cap, so a missing key gives 1 + 1 = 2, unlocking the second
        // level.
        PlayerPrefs.SetInt("unlockLevel",PlayerPrefs.GetInt("unlockLevel",1)+1);
        levelCheck();
    }

    //BACK BUTTON
    public void backButton()
	{
        if(SoundManager_Script._instance != null)
            SoundManager_Script._instance.buttonClickSound();

        main_menu_screen.SetActive (true);
		level_selection.SetActive (false);
        inLevelSelection = false;

        // Returning to the main menu rechecks ChartBoastPart, so an ad armed in Start shows here.
        showMainMenuAds();
    }

    //INAPPS
    public void unlockAllButtonPressed()
    {
        if(SoundManager_Script._instance != null)
			SoundManager_Script._instance.buttonClickSound();

        handlerIAPItem(pelderixInApp.SKUS[1].ID);
    }

    public void PurchaseCanceled(string Id)
    {
        // Both SKUs are checked, and the purchase sheet closes for any canceled Id.
        if (pelderixInApp.SKUS[0].ID.Equals(Id))
        {
            Debug.Log("######################## Remove Ads InApp Canceled ###########################");
        }

        if (pelderixInApp.SKUS[1].ID.Equals(Id))
        {
            Debug.Log("######################## Unlock All(Levels) InApp Canceled ###########################");
        }

        inAppSheet.SetActive(false);
    }
}
