/*
 * Builds the object trees of the splash, menu and gameplay scenes in code, filling script fields
 * with the objects they read and binding button and slider callbacks. Make creates each object
 * with its components, parent, active state and an optional position. Button and Slider also
 * record their callback in the clicks and slides dictionaries that Host.Click and Host.Slide
 * consult. Each builder starts with NewScene, so only the scene being built has callbacks. Objects
 * made inactive stay out of Host.Find's reach until they and their parents are active.
 */
using System;
using Opsive.ThirdPersonController;
using Opsive.ThirdPersonController.Wrappers;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The three scenes as the editor's scene files would hold them: plain objects, every inspector
/// reference that a script reads, and the buttons' On Click lists.
/// </summary>
public partial class Host
{
    /// <summary>
    /// The components are added by the constructor. The object is parented before it is activated
    /// or deactivated, so active false hides it and, through activeInHierarchy, every child made
    /// under it later.
    /// </summary>
    static GameObject Make(string name, GameObject parent, bool active = true, params Type[] types)
    {
        GameObject go = new GameObject(name, types);
        if (parent != null)
            go.transform.SetParent(parent.transform);
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// The position is set after parenting through transform.position, so it is a world position
    /// whatever the parent's place.
    /// </summary>
    static GameObject Make(string name, GameObject parent, Vector3 position, bool active, params Type[] types)
    {
        GameObject go = Make(name, parent, active, types);
        go.transform.position = position;
        return go;
    }

    /// <summary>
    /// A null onClick leaves no entry, so typing click on that button prints that it does nothing.
    /// Down and up still reach any pointer handlers on it.
    /// </summary>
    GameObject Button(string name, GameObject parent, Action onClick, bool active = true)
    {
        GameObject go = Make(name, parent, active, typeof(Button));
        if (onClick != null)
            clicks[go] = onClick;
        return go;
    }

    /// <summary>
    /// Unlike Button, an entry is always stored, and the Slider component is returned so that menu
    /// fields can hold it directly.
    /// </summary>
    Slider Slider(string name, GameObject parent, Action onValueChanged)
    {
        GameObject go = Make(name, parent, true, typeof(Slider));
        slides[go] = onValueChanged;
        return go.GetComponent<Slider>();
    }

    /// <summary>
    /// The default text is empty, and Show skips empty texts, so a label only appears in reports
    /// once a script writes to it.
    /// </summary>
    static Text Label(string name, GameObject parent, string text = "", bool active = true)
    {
        Text t = Make(name, parent, active, typeof(Text)).GetComponent<Text>();
        t.text = text;
        return t;
    }

    /// <summary>
    /// Bar returns the Image so callers can keep either it or its GameObject; the fill is the
    /// starting value Show prints.
    /// </summary>
    static Image Bar(string name, GameObject parent, float fill, bool active = true)
    {
        Image i = Make(name, parent, active, typeof(Image)).GetComponent<Image>();
        i.fillAmount = fill;
        return i;
    }

    /// <summary>
    /// The clip carries only a name, which is what ShowObject prints for an AudioSource's clip.
    /// </summary>
    static AudioClip Clip(string name) { return new AudioClip { name = name }; }

    /// <summary>
    /// Clears the callbacks and level roots so that they hold only objects of the scene now being
    /// built.
    /// </summary>
    void NewScene()
    {
        clicks.Clear();
        slides.Clear();
        levelRoots.Clear();
    }

    void BuildSplash()
    {
        NewScene();
        // The splash scene is a single object whose SplashVideo has vitalSplash turned on.
        Make("Splash", null, true, typeof(SplashVideo)).GetComponent<SplashVideo>().vitalSplash = true;
    }

    void BuildMenu()
    {
        NewScene();
        GameObject sound = Make("SoundManager", null, true, typeof(SoundManager_Script));
        // Seven AudioSource children are made under the sound manager, in this fixed order.
        foreach (string source in new[] { "Music", "Spare", "Effects", "Results", "Combat", "Footsteps", "Pickups" })
            Make(source, sound, true, typeof(AudioSource));
        SoundManager_Script sm = sound.GetComponent<SoundManager_Script>();
        sm.mmSound = Clip("MenuMusic");
        sm.gpSound = Clip("GameplayMusic");
        sm.buttonClick = Clip("Click");
        sm.levelFail = Clip("LevelFail");
        sm.levelComplete = Clip("LevelComplete");
        sm.Kick = Clip("Kick");
        sm.Punch = Clip("Punch");
        sm.FootStep = Clip("FootStep");
        sm.pickUp = Clip("PickUp");
        sm.rainAndThunder = Clip("RainAndThunder");

        Menus_Script_Handler menu = Make("MenuHandler", null, true, typeof(Menus_Script_Handler)).GetComponent<Menus_Script_Handler>();
        menu.enableHints_loadingScreen = true;
        menu.fb_Link = "https://www.facebook.com/";
        menu.youTube_Link = "https://www.youtube.com/";
        menu.gPlus_Link = "https://plus.google.com/";
        menu.twitterLink = "https://twitter.com/";
        menu.privacyLink = "https://www.example.com/privacy";
        menu.aboutUs_text = "A survival game: find wood, row, build and get home.";
        // The object handed to the menu as its ad object is made inactive.
        menu.consoliAds = Make("ConsoliAds", null, false);
        PELDERIXInAppPurchases store = Make("Store", null, true, typeof(PELDERIXInAppPurchases)).GetComponent<PELDERIXInAppPurchases>();
        store.SKUS = new[] { new PELDERIXInAppPurchases.SKU { ID = "remove_ads" }, new PELDERIXInAppPurchases.SKU { ID = "unlock_all_levels" } };
        menu.pelderixInApp = store;

        GameObject canvas = Make("MenuCanvas", null);
        GameObject sheet = menu.inAppSheet = Make("InAppSheet", canvas, false);
        GameObject main = menu.main_menu_screen = Make("MainMenu", canvas);
        menu.PlayButton = Button("Play", main, menu.playButton);
        Button("Settings", main, () => menu.settingsDialoug(true));
        menu.aboutUsButton = Button("AboutUs", main, () => menu.aboutUsMenu_HandlerDialoug(true));
        menu.noAbout_US_MoreApps = Button("MoreApps", main, menu.moreAppsButton);
        Button("RateUs", main, menu.rateUSButton);
        Button("Privacy", main, menu.privacyPolicy);
        Button("Facebook", main, menu.visitFacebook);
        Button("YouTube", main, menu.visitYoutube);
        Button("Twitter", main, menu.visitTwitter);
        Button("GooglePlus", main, menu.visitGooglePlus);
        // The purchase sheet is activated before the menu's handler runs, so anything the handler
        // does to the sheet happens after it is shown.
        menu.RemoveAdsButton = Button("RemoveAds", main, () => { sheet.SetActive(true); menu.RemoveAdsButtonPressed(); });
        menu.restore = Button("Restore", main, menu.RestoreButtonClick);

        GameObject levels = menu.level_selection = Make("LevelSelection", canvas, false);
        // Ten level buttons are built, Level1 to Level10, all locked. Host's Pressable reports
        // them as locked until something sets interactable.
        menu.level = new GameObject[10];
        for (int i = 0; i < menu.level.Length; i++)
        {
            // Copying the index gives each lambda its own number, so Level3 calls PlayLevel(3).
            // Capturing i itself would share one variable that ends at 10, making every button
            // call PlayLevel(11).
            int n = i + 1;
            menu.level[i] = Button("Level" + n, levels, () => menu.PlayLevel(n));
            menu.level[i].GetComponent<Button>().interactable = false;
        }
        Button("Back", levels, menu.backButton);
        menu.unlockAllButton = Button("UnlockAll", levels, () => { sheet.SetActive(true); menu.unlockAllButtonPressed(); });
        Button("WatchVideo", levels, menu.WatchVideoPressed);

        GameObject settings = menu.settings_Dialoug = Make("SettingsDialog", canvas, false);
        // Low, Medium and High pass 1, 2 and 3. The three check marks below start hidden.
        Button("Low", settings, () => menu.changeQuality_Settings(1));
        Button("Medium", settings, () => menu.changeQuality_Settings(2));
        Button("High", settings, () => menu.changeQuality_Settings(3));
        menu.lowCheck = Make("LowCheck", settings, false);
        menu.mediumCheck = Make("MediumCheck", settings, false);
        menu.highCheck = Make("HighCheck", settings, false);
        // The sliders call the sound manager that plays, the one kept from the first menu load.
        menu.volumeSilder_ref = Slider("EffectsVolume", settings, () => SoundManager_Script._instance.changeVolume());
        menu.musicSilder_ref = Slider("MusicVolume", settings, () => SoundManager_Script._instance.changeMusic_Vol());
        // Settings and CloseSettings call the same method, with true to open the dialog and false
        // to close it.
        Button("CloseSettings", settings, () => menu.settingsDialoug(false));

        GameObject about = menu.aboutUs_Dialoug = Make("AboutUsDialog", canvas, false);
        menu.aboutUs_Text_UI = Label("AboutText", about);
        Button("CloseAbout", about, () => menu.aboutUsMenu_HandlerDialoug(false));

        GameObject loading = menu.loadingScreenObject = Make("Loading", canvas, false);
        Text hint = Label("Hint", loading);
        // The hint component sits on the loading screen's Hint label and holds four hint strings.
        hint.gameObject.AddComponent<Hint_Populate_Data>().hint_data = new[] {
            "Wood floats: find a piece to row with.",
            "Two wood and one rock or rope craft a tool.",
            "Stay in the cave when the rain gets heavy.",
            "Keep away from sharks when rowing." };
    }

    void BuildGameplay()
    {
        NewScene();
        Gameplay_Script_Handler gp = Make("GameplayHandler", null, true, typeof(Gameplay_Script_Handler)).GetComponent<Gameplay_Script_Handler>();
        // The door list is an empty array rather than null.
        gp.Door = new GameObject[0];
        gp.cloudySkyMat = new Material { name = "CloudySky" };
        gp.NormalSkyMat = new Material { name = "NormalSky" };
        gp.RaftHammerAnimator = new RuntimeAnimatorController { name = "HammerAnimator" };
        gp.RaftAxeAnimator = new RuntimeAnimatorController { name = "AxeAnimator" };
        gp.RaftGamePlayAnimator = new RuntimeAnimatorController { name = "GamePlayAnimator" };
        gp.MainLight = Make("MainLight", null, true, typeof(Light)).GetComponent<Light>();

        // The player carries its collider, health, controller components and an Animator. The
        // gameplay animator controller is assigned below as its starting controller.
        GameObject player = gp.RaftCharacterGamePlay = Make("Player", null, true, typeof(BoxCollider), typeof(CharacterHealth), typeof(RigidbodyCharacterController), typeof(ControllerHandler), typeof(Animator));
        player.tag = "Player";
        player.GetComponent<Animator>().runtimeAnimatorController = gp.RaftGamePlayAnimator;
        // A second collider is placed under the player with the same Player tag.
        Make("WeatherCollider", player, true, typeof(BoxCollider)).tag = "Player";
        gp.RaftCharBow = Make("Bow", player, false);
        gp.RaftCharHammer = Make("Hammer", player, false);
        gp.RaftCharAxe = Make("Axe", player, false);
        gp.MainCameraGame = Make("MainCamera", null, true, typeof(Camera), typeof(CameraController));
        gp.RaftCharacterSleeping = Make("SleepingCharacter", null, false);
        gp.RaftCharacterPadding = Make("PaddingCharacter", null, false, typeof(Animator));
        gp.RaftCharacterAxe = Make("AxeCharacter", null, false);
        gp.RaftCharacterHammer = Make("HammerCharacter", null, false);
        gp.rainHeavy = Make("HeavyRain", null, false);
        gp.rainNormal = Make("Rain", null, false);
        gp.rainNormalFromCave = Make("CaveRain", null, false);
        gp.rainHeavyFromCave = Make("CaveHeavyRain", null, false);
        gp.RainAndThunderSoundObj = Make("RainSound", null, false);
        // The level 1 destination starts inactive at z 60, while the cave mouth zone is active
        // from the start.
        gp.DestinationLevl1 = Make("Destin1", null, new Vector3(0, 0, 60), false, typeof(BoxCollider), typeof(CollisoinDetect));
        Make("CaveMouth", null, new Vector3(-20, 0, 0), true, typeof(BoxCollider), typeof(CollisoinDetect));

        GameObject handler = Make("LevelHandler", null, true, typeof(LevelHandler));
        LevelHandler levelHandler = handler.GetComponent<LevelHandler>();
        // The spawn point sits five units behind the origin and is passed to the level handler
        // along with the player object.
        levelHandler.Player = Make("PlayerSpawn", handler, new Vector3(0, 0, -5), true).transform;
        levelHandler.PlayerObject = player;

        // The map camera hangs 100 units up. An orthographic size of 100 spans 200 world units top
        // to bottom, the same number as the map panel's 200 height.
        GameObject mapCamera = Make("MapCamera", null, new Vector3(0, 100, 0), true, typeof(Camera));
        mapCamera.tag = "MapCamera";
        mapCamera.GetComponent<Camera>().orthographicSize = 100;

        GameObject ui = Make("GameCanvas", null);
        GameObject map = gp.MapObject = Make("Map", ui, true, typeof(MapManager));
        GameObject mapPanel = Make("MapPanel", map, new Vector3(100, 100, 0), true, typeof(RectTransform));
        ((RectTransform)mapPanel.transform).sizeDelta = new Vector2(200, 200);
        Make("PlayerIcon", map, true, typeof(Image)).tag = "PlayerIcon";

        GameObject top = gp.gp_1 = Make("TopButtons", ui);
        Button("Pause", top, gp.pause_game_play);
        GameObject actions = gp.gp_2 = Make("ActionButtons", ui);
        // Sprint, Kick and Punch get no click callback, so only down and up reach them. BowFire
        // starts hidden.
        gp.sprintBtn = Button("Sprint", actions, null);
        gp.KickBtn = Button("Kick", actions, null);
        gp.PunchBtn = Button("Punch", actions, null);
        gp.BowArrowFireBtn = Button("BowFire", actions, null, false);
        gp.gp_3 = Make("Joystick", ui);
        gp.ControlsToHideForRafting = Make("WalkControls", ui);
        gp.HealthBarParent = Make("Health", ui, false);
        gp.HealthBar = Bar("HealthBar", gp.HealthBarParent, 1f);
        gp.Targets = Label("Targets", ui);
        gp.descBg = Make("DescriptionBg", ui, false);
        gp.description = Label("Description", ui, "", false);
        gp.BowTargetCross = Make("Crosshair", ui, false);
        gp.loadingScreenObject = Make("Loading", ui, false);
        // Fire, HammerHit and AxeHit are bound to their gameplay callbacks but start hidden, so
        // clicks fail as no active object until a script shows them.
        gp.FireBtn = Button("Fire", ui, gp.FireBurnButtonPressed, false);
        gp.HammerHit = Button("HammerHit", ui, gp.HammerHitCallback, false);
        gp.AxeHit = Button("AxeHit", ui, gp.AxeHitCallback, false);
        gp.workProgress = Bar("WorkProgress", ui, 0f, false).gameObject;

        gp.CraftPanel = Make("CraftPanel", ui, false);
        gp.item1Status = Label("Item1", gp.CraftPanel);
        gp.item2Status = Label("Item2", gp.CraftPanel);
        gp.craftBtn = Button("Craft", gp.CraftPanel, gp.CraftItem, false);

        // The objective text sits one level down, under a Box child of the dialog.
        GameObject objective = gp.objective_dailoug = Make("ObjectiveDialog", ui, false);
        Label("ObjectiveText", Make("Box", objective));
        Button("OK", objective, gp.Ok_dailoug_pressed);

        GameObject pause = gp.pause_dailoug = Make("PauseDialog", ui, false);
        Button("Resume", pause, gp.resume_game_play);
        // Restart and Home exist in the pause, fail and complete panels alike. Each copy is its
        // own key in clicks, and Find picks the first active one, so which panel answers depends
        // on which is shown.
        Button("Restart", pause, gp.restart_game_play);
        Button("Home", pause, gp.home);
        GameObject fail = gp.level_fail = Make("FailPanel", ui, false);
        Label("FailText", fail, "Level Failed");
        Button("Restart", fail, gp.restart_game_play);
        Button("Home", fail, gp.home);
        GameObject complete = gp.level_complete = Make("CompletePanel", ui, false);
        Label("CompleteText", complete, "Level Complete");
        Button("Home", complete, gp.home);
        Button("Restart", complete, gp.restart_game_play);
        Button("Next", complete, gp.next_button_pressed);
        Button("RateUs", complete, gp.rateUSButton);
        GameObject rate = gp.rate_us_dialoug = Make("RateUsDialog", ui, false);
        Button("Rate", rate, gp.rateUSButton);
        Button("NotNow", rate, gp.not_now_rate);
        gp.GameEndScene = Make("GameEnd", ui, false);
        Button("End", gp.GameEndScene, gp.GameEndRoutine);

        // Eleven roots are made so that the index matches the level number. Level0 stays empty,
        // and every root starts inactive for the gameplay script to switch.
        gp.totalLevels = new GameObject[11];
        for (int n = 0; n < gp.totalLevels.Length; n++)
            levelRoots.Add(gp.totalLevels[n] = Make("Level" + n, null, false));
        GameObject[] level = gp.totalLevels;

        // Level 1 holds the raft and a wood pickup five units along x, and its rowing controls
        // move that raft.
        GameObject raft = Make("Raft", level[1]);
        Make("Wood", level[1], new Vector3(5, 0, 0), true, typeof(BoxCollider), typeof(PickUpTools));
        gp.RaftRowingControls = Rowing("RaftControls", ui, raft);

        // Level 2 has two zones named Destin1 in the scene: the top-level one at z 60 and this
        // one, which starts inactive. Find returns the first one active.
        Zone("Destin2", level[2], new Vector3(-20, 0, 5), true, typeof(CollisoinDetect));
        // The level's pickups sit under an Items group that starts inactive.
        gp.ItemsLevel2 = Make("Items", level[2], false);
        Pickups(gp.ItemsLevel2, "Rock");
        gp.DestinationLevl2 = Zone("Destin1", level[2], new Vector3(-22, 0, 5), false, typeof(CollisoinDetect));
        gp.fireObjLvl2 = Fire("Fire", level[2]);

        Pickups(level[3], "Rope");
        // Levels 3, 4 and 6 each end at a FinalDestination zone: level 3's at z 40, the animal
        // levels' at z -40.
        Zone("FinalDestination", level[3], new Vector3(0, 0, 40), true, typeof(FinalDestination));

        // The bear gets an empty death prefix, so Animal also builds a dead replacement for it.
        // The lion below has a death prefix and gets none.
        gp.BearObjLevel4 = Animal("Bear", level[4], "");
        Zone("FinalDestination", level[4], new Vector3(0, 0, -40), true, typeof(FinalDestination));

        Pickups(level[5], "Rock");
        // The fence's target position starts inactive, as do its five sections and the finished
        // fence.
        gp.FencePosition = Zone("FencePosition", level[5], new Vector3(-15, 0, 0), false, typeof(CollisoinDetect));
        GameObject fence = Make("Fence", level[5], true, typeof(MakeFence));
        MakeFence makeFence = gp.MakeFenceScriptObj = fence.GetComponent<MakeFence>();
        makeFence.FenceInProgressParent = Make("FenceInProgress", fence);
        for (int n = 1; n <= 5; n++)
            Make("Section" + n, makeFence.FenceInProgressParent, false);
        makeFence.CompleteFence = Make("CompleteFence", fence, false);
        // The fence progress bar is a child of the hidden HammerHit button, so it is only active
        // while that button is.
        makeFence.progressBar = Bar("FenceProgress", gp.HammerHit, 0f).gameObject;

        gp.LoinObjLevel6 = Animal("Lion", level[6], "death");
        Zone("FinalDestination", level[6], new Vector3(0, 0, -40), true, typeof(FinalDestination));

        // Level 7 has one destination zone and a signal fire that starts unlit.
        Zone("Destin1", level[7], new Vector3(10, 0, 20), true, typeof(CollisoinDetect));
        gp.fireObjLvl7 = Fire("SignalFire", level[7]);

        Pickups(level[8], "Rock");
        GameObject tree1 = Make("Tree1", level[8]), tree2 = Make("Tree2", level[8]);
        GameObject logs1 = Make("Logs1", level[8], false), logs2 = Make("Logs2", level[8], false);
        gp.TreeDestin1 = Zone("DestinTree1", level[8], new Vector3(20, 0, 0), false, typeof(TreeCutting));
        gp.TreeDestin2 = Zone("DestinTree2", level[8], new Vector3(25, 0, 10), false, typeof(TreeCutting));
        // Both cutting zones share the same two trees and two log piles, so either zone works on
        // the same objects.
        foreach (TreeCutting cutting in new[] { gp.TreeDestin1.GetComponent<TreeCutting>(), gp.TreeDestin2.GetComponent<TreeCutting>() })
        {
            cutting.Tree1 = tree1;
            cutting.Tree2 = tree2;
            cutting.TreeLogs1 = logs1;
            cutting.TreeLogs2 = logs2;
        }
        // The gameplay script holds only the first zone's TreeCutting.
        gp.TreeCuttingScriptObj = gp.TreeDestin1.GetComponent<TreeCutting>();

        // Level 9 starts with a dummy raft shown and the real raft hidden. The paddling character
        // is a child of the real raft, so it appears with it.
        gp.RaftDummyLvl9 = Make("RaftDummy", level[9]);
        gp.RaftObjLevel9 = Make("Raft9", level[9], false);
        gp.RaftCharacterPaddingLvl9 = Make("PaddingCharacter9", gp.RaftObjLevel9, true, typeof(Animator));
        gp.FireWorksObj = Make("Fireworks", level[9], false);
        gp.RaftPaddingRainNormalLvl9 = Make("RaftRain", level[9], false);
        Zone("Destin1", level[9], new Vector3(0, 0, 10), true, typeof(CollisoinDetect));
        Zone("Destin2", level[9], new Vector3(0, 0, 80), true, typeof(CollisoinDetect));
        // The second rowing control set moves the level 9 raft, not level 1's.
        gp.RaftRowingControls2 = Rowing("RaftControls9", ui, gp.RaftObjLevel9);

        // Level 10's broken raft starts hidden with its own collider. The shark zone lies 30 units
        // ahead under the Sea object.
        gp.RaftObjLevel10 = Make("Broken_Raft", level[10], false, typeof(BoxCollider));
        gp.RaftCharacterPaddingLvl10 = Make("PaddingCharacter10", gp.RaftObjLevel10, true, typeof(Animator));
        gp.HeavyRainFromRaftCamera = Make("RaftHeavyRain", level[10], false);
        gp.Level10Obj = Make("Sea", level[10]);
        Zone("Shark", gp.Level10Obj, new Vector3(0, 0, 30), true, typeof(EnemyThreatDetection));
        gp.RaftRowingControls3 = Rowing("RaftControls10", ui, gp.RaftObjLevel10);
    }

    /// <summary>
    /// A zone is a BoxCollider plus one script, made active or inactive as asked.
    /// </summary>
    static GameObject Zone(string name, GameObject parent, Vector3 position, bool active, Type script)
    {
        return Make(name, parent, position, active, typeof(BoxCollider), script);
    }

    /// <summary>Two pieces of wood and one of the named item, each with the marker child that level 2 hides.</summary>
    static void Pickups(GameObject parent, string item)
    {
        string[] names = { "Wood1", "Wood2", item };
        for (int i = 0; i < names.Length; i++)
            Make("Marker", Zone(names[i], parent, new Vector3(8 + 3 * i, 0, 8), true, typeof(PickUpTools)));
    }

    static GameObject Fire(string name, GameObject parent)
    {
        // The root and its Flame child both start inactive, so activating the root alone still
        // leaves the flame hidden.
        GameObject fire = Make(name, parent, false);
        Make("Flame", fire, false);
        return fire;
    }

    /// <summary>
    /// The Row, Left and Right buttons are made directly rather than through Button(), so they have
    /// no click entry. Only down and up reach their RaftRowing, which points at the given raft.
    /// </summary>
    GameObject Rowing(string name, GameObject parent, GameObject raft)
    {
        GameObject controls = Make(name, parent, false);
        foreach (string button in new[] { "Row", "Left", "Right" })
            Make(button, controls, true, typeof(Button), typeof(RaftRowing)).GetComponent<RaftRowing>().RaftObj = raft;
        return controls;
    }

    /// <summary>An animal under a root that owns it, with its alert and attack zones on the way to it.</summary>
    static GameObject Animal(string name, GameObject level, string deathPrefix)
    {
        // The root and the body share the point z 30. Along z, the alert zone at 15 comes before
        // the attack zone at 28, so walking from the spawn toward the animal meets the alert zone
        // first.
        Vector3 at = new Vector3(0, 0, 30);
        GameObject root = Make(name + "Root", level, at, true);
        GameObject body = Make(name, root, at, true, typeof(Animation), typeof(EnemyAI));
        EnemyAI ai = body.GetComponent<EnemyAI>();
        ai.animation_ = body.GetComponent<Animation>();
        ai.idlePrefix = "idle";
        ai.walkPrefix = "walk";
        ai.runPrefix = "run";
        ai.attackPrefix = "attack";
        ai.hitPrefix = "hit";
        ai.deathPrefix = deathPrefix;
        // A single chained assignment sets every animation count to one.
        ai.noOfIdleAnimations = ai.noOfWalkAnimations = ai.noOfRunAnimations = ai.noOfAttackAnimations = ai.noOfHitAnimations = ai.noOfDeathAnimations = 1;
        ai.walkSpeed = 1.5f;
        ai.runSpeed = 4f;
        ai.attackSpeed = 1f;
        ai.attackForce = 10f;
        ai.attackDistance = 3f;
        ai.pivotForFood = Make("Pivot", body, at, true).transform;
        ai.colliders = Make("Colliders", body, at, true, typeof(BoxCollider));
        // An empty death prefix makes a hidden Dead object with a Pivot child in the level, which
        // becomes the AI's dead replacement.
        if (deathPrefix == "")
        {
            GameObject dead = Make("Dead" + name, level, false);
            Make("Pivot", dead);
            ai.deadReplacement = dead.transform;
        }
        Zone("AlertZone", level, at + new Vector3(0, 0, -15), true, typeof(ActivateAlert)).GetComponent<ActivateAlert>().parent_ = body.transform;
        // Only the attack zone gets a reference to the AI script. Both zones get the body's
        // transform.
        ActivateAttack attack = Zone("AttackZone", level, at + new Vector3(0, 0, -2), true, typeof(ActivateAttack)).GetComponent<ActivateAttack>();
        attack.parent_ = body.transform;
        attack.enemyAI = ai;
        return root;
    }
}
