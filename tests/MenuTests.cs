/*
 * Menu and splash checks. The tests begin at the main menu reached after the splash movie, as the
 * first one checks. They click buttons and press keys through Lines or call the menu handler
 * directly, then check active panels, which buttons can be pressed, saved PlayerPrefs, quality
 * level, audio volumes, and printed output such as opened URLs, ad requests and store replies.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
    /// <summary>
    /// Looked up on each use, so it gives the handler of the scene loaded at that moment.
    /// </summary>
    static Menus_Script_Handler Menu { get { return Get<Menus_Script_Handler>("MenuHandler"); } }

    [Fact]
    public void SplashPlaysItsMovieThenLoadsTheMenu()
    {
        // The splash prints its movie path and then loads build index 1, the menu.
        Assert.Contains("Movie Vital.mp4", Printed);
        Assert.Equal(1, Engine.sceneIndex);
        Assert.True(Active("MainMenu"));
    }

    [Fact]
    public void MainMenuOpensWithMusicLoadingScreenAndBanner()
    {
        // The loading screen shows a hint starting "Hint: " and is gone within 0.3 s. A banner is
        // requested on entry, and Escape asks for the exit ad.
        Assert.Equal("MenuMusic", Get<AudioSource>("Music").clip.name);
        Assert.True(Active("Loading"));
        Assert.StartsWith("Hint: ", Get<Text>("Hint").text);
        Assert.Contains("banner asked", Printed);
        Assert.True(Active("RemoveAds"));
        Lines("wait 0.3");
        Assert.False(Active("Loading"));
        Lines("key Escape");
        Assert.Contains("exit ad asked", Printed);
    }

    /// <summary>
    /// Counts menu interstitial requests, since splitting on the phrase gives one more piece than
    /// there are matches.
    /// </summary>
    int MenuAds { get { return Printed.Split("interstitial 1 asked").Length - 1; } }

    [Fact]
    public void MenuStartReadsTheSavedFlagsOnce()
    {
        // The RemoveAds flag hides the remove-ads button. Coming_From_GP "Yes" makes the return
        // from gameplay open level selection, and the flag is cleared to the empty string.
        PlayerPrefs.SetInt("RemoveAds", 1);
        PlayerPrefs.SetString("Coming_From_GP", "Yes");
        Lines("click Play", "click Level1", "wait 0.1", "key Escape", "wait 1.2", "click Home", "wait 0.1");
        Assert.False(Active("RemoveAds"));
        Assert.True(Active("LevelSelection"));
        Assert.Equal("", PlayerPrefs.GetString("Coming_From_GP"));
        // One interstitial is asked on that return and one more on the first Back, and none on a
        // later Play and Back.
        Assert.Equal(1, MenuAds);
        Lines("click Back");
        Assert.Equal(2, MenuAds);
        Lines("click Play", "click Back");
        Assert.Equal(2, MenuAds);
    }

    [Fact]
    public void LevelSelectionOffersOnlyUnlockedLevels()
    {
        // With nothing unlocked only Level1 can be pressed; Back and Escape both leave level
        // selection for the main menu.
        Lines("click Play");
        Assert.True(Active("LevelSelection"));
        Assert.True(Get<Button>("Level1").interactable);
        Assert.False(Get<Button>("Level2").interactable);
        Assert.True(Active("UnlockAll"));
        Lines("click Back");
        Assert.True(Active("MainMenu"));
        Lines("click Play", "key Escape");
        Assert.True(Active("MainMenu"));
        Assert.False(Active("LevelSelection"));
    }

    [Fact]
    public void LevelButtonStoresTheLevelAndLoadsGameplay()
    {
        // Level1 saves 1 as Selected_level and loads build index 2, the gameplay scene.
        Lines("click Play", "click Level1");
        Assert.Equal(1, PlayerPrefs.GetInt("Selected_level"));
        Assert.Equal(2, Engine.sceneIndex);
        Assert.True(Active("Level1"));
    }

    [Fact]
    public void LockedLevelButtonDoesNothing()
    {
        // A locked level prints a notice and changes neither the scene nor Selected_level, which
        // reads as the default 0.
        Lines("click Play", "click Level2");
        Assert.Contains("Level2 is locked", Printed);
        Assert.Equal(1, Engine.sceneIndex);
        Assert.Equal(0, PlayerPrefs.GetInt("Selected_level"));
    }

    [Fact]
    public void SettingsSetQualityAndVolumes()
    {
        // Low, Medium and High set quality levels 1, 3 and 5, and each shows only its own check
        // mark.
        Lines("click Settings");
        Assert.True(Active("SettingsDialog"));
        Lines("click Medium");
        Assert.Equal(3, QualitySettings.GetQualityLevel());
        Assert.True(Active("MediumCheck") && !Active("LowCheck") && !Active("HighCheck"));
        Lines("click High");
        Assert.Equal(5, QualitySettings.GetQualityLevel());
        Lines("click Low");
        Assert.Equal(1, QualitySettings.GetQualityLevel());
        Assert.True(Active("LowCheck") && !Active("HighCheck"));

        // The effects slider is saved as savedVolume and set on the Effects source, the music
        // slider goes to the Music source, and closing hides the dialog.
        Lines("slide EffectsVolume 0.5", "slide MusicVolume 0.3", "click CloseSettings");
        Assert.Equal(0.5f, PlayerPrefs.GetFloat("savedVolume"));
        Assert.Equal(0.5f, Get<AudioSource>("Effects").volume);
        Assert.Equal(0.3f, Get<AudioSource>("Music").volume);
        Assert.False(Active("SettingsDialog"));
    }

    [Fact]
    public void LinksOpenTheirAddresses()
    {
        Lines("click MoreApps", "click RateUs", "click Privacy", "click Facebook", "click YouTube", "click Twitter", "click GooglePlus");
        foreach (string url in new[] { "market://search?q=pub:Example", "market://details?id=com.example.survival", "https://www.example.com/privacy",
            "https://www.facebook.com/", "https://www.youtube.com/", "https://twitter.com/", "https://plus.google.com/" })
            Assert.Contains("OpenURL " + url, Printed);
        Menu.aboutUsMenu_HandlerDialoug(true);
        Assert.True(Active("AboutUsDialog"));
    }

    [Fact]
    public void StoreAnswersUnpaidAndItsSuccessCallUnlocks()
    {
        // Without payment the store prints a not-paid reply and nothing changes.
        // PurchaseSuccessful with each product id then saves RemoveAds as 1, hides its button and
        // unlocks every level up to 10.
        Lines("click RemoveAds");
        Assert.Contains("Store: remove_ads not paid", Printed);
        Assert.False(Active("InAppSheet"));
        Assert.True(Active("RemoveAds"));
        Lines("click Play", "click UnlockAll");
        Assert.Contains("Store: unlock_all_levels not paid", Printed);
        Assert.False(Get<Button>("Level2").interactable);

        Menu.PurchaseSuccessful("remove_ads");
        Menu.PurchaseSuccessful("unlock_all_levels");
        Assert.Equal(1, PlayerPrefs.GetInt("RemoveAds"));
        Assert.False(Obj("RemoveAds").activeSelf);
        Assert.True(Get<Button>("Level10").interactable);
    }

    [Fact]
    public void RewardedVideoRewardUnlocksOneMoreLevel()
    {
        // Watching alone unlocks nothing; the reward callback raises unlockLevel from 1 to 2 and
        // enables only Level2.
        Lines("click Play", "click WatchVideo");
        Assert.False(Get<Button>("Level2").interactable);
        Menu.RewardedVideoShown();
        Assert.Equal(2, PlayerPrefs.GetInt("unlockLevel"));
        Assert.True(Get<Button>("Level2").interactable);
        Assert.False(Get<Button>("Level3").interactable);
    }

    [Fact]
    public void HintNeverFollowsItself()
    {
        // The fixed seed makes the run repeat. A copy of the hint gets its own two hints and is
        // read every 0.02 s for 1000 frames.
        Random.InitState(3);
        Text hint = Object.Instantiate(Get<Text>("Hint"));
        hint.GetComponent<Hint_Populate_Data>().hint_data = new[] { "A", "B" };
        int shown = 0;
        string last = null;
        for (int frame = 0; frame < 1000; frame++)
        {
            Lines("wait 0.02");
            if (hint.text != last)
                shown++;
            last = hint.text;
        }
        // Two hints every 2 s for 20 s: each new one differs from the last, so every one shows.
        Assert.InRange(shown, 10, 11);
    }
}
