/*
 * End-to-end gameplay checks. Each test drives the game through text steps passed to Lines
 * (clicks, waits in seconds, key presses, trigger enters and exits, button downs and ups) or calls
 * game scripts directly. It then asserts on active objects, component values, saved PlayerPrefs
 * and printed output. StartLevel, Obj, Get, Active, Press and Printed come from the Play base
 * class, and most tests open their level with StartLevel. Paired waits pin a timing between two
 * bounds, such as a panel missing after 1.9 s but present after 2.1 s. The Neighbour helper builds
 * a hostile character at run time for the fight tests, and the lion test subscribes to static
 * EnemyAI events and removes them afterwards.
 */
using Opsive.ThirdPersonController;
using Opsive.ThirdPersonController.Wrappers;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameplayTests : Play
{
    [Fact]
    public void LevelStartShowsItsRootWeatherStoryAndObjective()
    {
        // With unlockLevel at 3 the Level3 button can be used; MenuTests shows Level2 locked when
        // nothing has been saved.
        PlayerPrefs.SetInt("unlockLevel", 3);
        // 0.1 s after the click, the Level3 root is up with its cloudy sky, 0.35 light and the
        // player at (0, 0, -5), while the loading screen still covers it; the screen is gone by
        // 2.1 s.
        Lines("click Play", "click Level3", "wait 0.1");
        Assert.True(Active("Level3") && !Active("Level1"));
        Assert.Equal("CloudySky", RenderSettings.skybox.name);
        Assert.Equal(0.35f, Get<Light>("MainLight").intensity);
        Assert.True(Active("Loading") && !Active("Pause"));
        Assert.Equal(new Vector3(0, 0, -5).ToString(), Obj("Player").transform.position.ToString());
        Lines("wait 2");
        Assert.False(Active("Loading"));
        // The story line appears by 3.2 s and the objective by 12.2 s, with the map and main
        // camera active.
        Lines("wait 1.1");
        Assert.Equal("I need to find something to eat !", Get<Text>("Description").text);
        Lines("wait 9");
        Assert.Equal("Find resources, craft a bow and hunt for your food!", Get<Text>("ObjectiveText").text);
        Assert.True(Active("Map") && Active("MainCamera"));
        // After OK the pause button stays hidden through 1.9 s and shows by 2.1 s, pinning a delay
        // of about 2 s.
        Lines("click OK", "wait 1.9");
        Assert.False(Active("Pause"));
        Lines("wait 0.2");
        Assert.True(Active("Pause"));
    }

    [Fact]
    public void PauseFreezesTimeAndResumeRestartHomeUnfreezeIt()
    {
        StartLevel(2);
        // The pause dialog is checked 1.2 s after the click, when timeScale is near zero; Resume,
        // Restart and Home must each set it back to 1 or the next scene would start frozen.
        Lines("click Pause", "wait 1.2");
        Assert.True(Active("PauseDialog"));
        Assert.True(Time.timeScale < 0.001f);
        Lines("click Resume");
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Active("Pause") && !Active("PauseDialog"));
        // Escape opens the same dialog as the Pause button; after Restart, 2.1 s is enough for the
        // reloaded level to drop its loading screen.
        Lines("key Escape", "wait 1.2", "click Restart", "wait 2.1");
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Active("Level2") && !Active("Loading"));
        Lines("key Escape", "wait 1.2", "click Home");
        // Home loads build index 1, the menu scene, which SplashPlaysItsMovieThenLoadsTheMenu
        // shows holding MainMenu.
        Assert.Equal(1, Engine.sceneIndex);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void LevelThreeCompleteAsksRateUsOnceThenNextLoadsLevelFour()
    {
        // Completing level 3 raises unlockLevel to 4 and, the first time, shows the rate-us dialog
        // instead of the complete panel.
        StartLevel(3);
        Lines("enter FinalDestination");
        Assert.True(Active("RateUsDialog") && !Active("CompletePanel"));
        Assert.Equal(4, PlayerPrefs.GetInt("unlockLevel"));
        Lines("click Rate");
        Assert.Contains("OpenURL market://details?id=com.example.survival", Printed);
        // NotNow reveals the complete panel; Next saves 4 as Selected_level and opens Level4.
        Lines("click NotNow");
        Assert.True(Active("CompletePanel"));
        Lines("click Next", "wait 0.1");
        Assert.Equal(4, PlayerPrefs.GetInt("Selected_level"));
        Assert.True(Active("Level4"));
        // A second completion of level 3 in the same run skips the dialog, so it is asked only
        // once.
        StartLevel(3);
        Lines("enter FinalDestination");
        Assert.True(Active("CompletePanel") && !Active("RateUsDialog"));
    }

    [Fact]
    public void ReplayingAnEarlierLevelKeepsTheUnlockedCount()
    {
        PlayerPrefs.SetInt("unlockLevel", 3);
        // The 12 s wait covers the opening story as in the first test. Finishing level 1 keeps
        // unlockLevel at 3 and does not set it to 2, the value level 1 gives from the start in the
        // raft test.
        Lines("click Play", "click Level1", "wait 12", "enter Wood", "enter Destin1");
        Assert.True(Active("CompletePanel"));
        Assert.Equal(3, PlayerPrefs.GetInt("unlockLevel"));
    }

    [Fact]
    public void CompleteOrFailRunsOncePerSceneLoad()
    {
        StartLevel(1);
        Lines("enter Wood", "enter Destin1");
        // Once the level is complete, further fail or complete calls change nothing: the complete
        // panel stays, no fail panel shows, and "Completed LevelNo" is printed once.
        Game.level_fail_dailoug();
        Game.level_complete_dailoug();
        Assert.True(Active("CompletePanel") && !Active("FailPanel"));
        // Splitting on the phrase gives one more piece than there are matches, so Length - 1
        // counts them.
        Assert.Equal(1, Printed.Split("Completed LevelNo").Length - 1);
        // Restart reloads the scene, and a fail call there shows the fail panel again, so the
        // once-only rule holds per load.
        Lines("click Restart", "wait 0.1");
        Game.level_fail_dailoug();
        Assert.True(Active("FailPanel"));
    }

    [Fact]
    public void LevelOneWoodBringsTheRaftWhichRowsTurnsAndLands()
    {
        StartLevel(1);
        Assert.False(Active("Pause"));
        // Picking up the wood swaps the walking controls for the raft controls and shows the
        // rowing character and its line; the line clears within 3 s.
        Lines("enter Wood");
        Assert.True(Active("RaftControls") && Active("PaddingCharacter") && !Active("WalkControls"));
        Assert.Equal("Atleast i am lucky with this piece of wood !", Get<Text>("Description").text);
        Lines("wait 3");
        Assert.False(Active("Description"));
        // Holding Row for 1 s sets isRafting and moves the raft to x 4.9..5.2. Holding Left for 1
        // s turns it slightly. Euler angles read in 0..360, so a small negative turn about z reads
        // just under 360, here 356..358.
        Lines("down Row", "wait 1");
        Assert.True(Get<Animator>("PaddingCharacter").GetBool("isRafting"));
        Lines("up Row");
        Assert.InRange(Obj("Raft").transform.position.x, 4.9f, 5.2f);
        Lines("down Left", "wait 1", "up Left");
        Assert.InRange(Obj("Raft").transform.eulerAngles.z, 356f, 358f);
        // Reaching Destin1 completes level 1 and unlocks level 2.
        Lines("enter Destin1");
        Assert.True(Active("CompletePanel"));
        Assert.Equal(2, PlayerPrefs.GetInt("unlockLevel"));
    }

    [Fact]
    public void LevelTwoCaveHintsItemsAndFire()
    {
        StartLevel(2);
        // The cave destination shows the item list and hides itself.
        Lines("enter Destin2");
        Assert.True(Active("Items") && !Active("Destin2"));
        // Hints come three seconds apart: the first two differ, the third is the one about the
        // cave, and the hint background is gone after 9 s.
        string[] hints = new string[3];
        for (int i = 0; i < 3; i++)
        {
            hints[i] = Get<Text>("Description").text;
            Lines("wait 3");
        }
        Assert.Equal("These can be found nearby the cave i hope !", hints[2]);
        Assert.NotEqual(hints[0], hints[1]);
        Assert.False(Active("DescriptionBg"));
        // Two pieces of wood read "Wood :: 2". Destin1 stays hidden until the rock is also picked,
        // and the craft panel still does not open.
        Lines("enter Wood1", "enter Wood2");
        Assert.Equal("Wood :: 2", Get<Text>("Item1").text);
        Assert.False(Active("Destin1"));
        Lines("enter Rock");
        Assert.True(Active("Destin1") && !Active("CraftPanel"));
        // The flame burns within 3.1 s of lighting the fire and the bar reads 0.65, compared to 3
        // decimals since float steps may not land exactly; the level completes within 5 s more.
        Lines("enter Destin1", "click Fire", "wait 3.1");
        Assert.True(Active("Flame"));
        Assert.Equal(0.65f, Game.HealthBar.fillAmount, 3);
        Lines("wait 5");
        Assert.True(Active("CompletePanel"));
    }

    [Theory]
    [InlineData(3, "Rope", "Bow", "Crosshair")]
    [InlineData(5, "Rock", "Hammer", "FencePosition")]
    [InlineData(8, "Rock", "Axe", "DestinTree1")]
    public void CraftingCountsPickupsAndEquipsTheLevelsTool(int level, string item, string tool, string shown)
    {
        // Each row gives a level, its second pickup, the tool crafted and the object that then
        // shows. Craft is hidden after one wood and one item, and clicking it after the second
        // wood equips the tool and closes the craft panel.
        StartLevel(level);
        Lines("enter Wood1", "enter " + item);
        Assert.Equal(item + " :: 1", Get<Text>("Item2").text);
        Assert.False(Active("Craft"));
        Lines("enter Wood2");
        Assert.Equal("Wood :: 2", Get<Text>("Item1").text);
        Lines("click Craft");
        Assert.True(Active(tool) && Active(shown));
        Assert.False(Active("CraftPanel"));
    }

    [Fact]
    public void LevelFiveHammerBuildsTheFence()
    {
        StartLevel(5);
        // At the fence spot the hit button shows, the player's animator becomes the hammer one,
        // and player and camera control are switched off while working.
        Lines("enter Wood1", "enter Wood2", "enter Rock", "click Craft", "enter FencePosition");
        Assert.True(Active("HammerHit"));
        Assert.Equal("HammerAnimator", Get<Animator>("Player").runtimeAnimatorController.name);
        Assert.False(Get<ControllerHandler>("Player").enabled);
        Assert.False(Get<CameraController>("MainCamera").enabled);
        // Presses add up to 15: the bar is presses / 15 (3 gives 0.2) and a section appears every
        // three presses. So 12 presses show Section4 but not Section5 and no completion, and the
        // 15th finishes the fence and the level.
        Press("HammerHit", 3);
        Assert.True(Active("Section1") && !Active("Section2"));
        Assert.Equal(0.2f, Get<Image>("FenceProgress").fillAmount);
        Press("HammerHit", 9);
        Assert.True(Active("Section4") && !Active("Section5") && !Active("CompletePanel"));
        Press("HammerHit", 3);
        Assert.True(Active("CompleteFence") && !Active("FenceInProgress"));
        Assert.True(Active("CompletePanel"));
    }

    [Fact]
    public void LevelEightAxeCutsBothTrees()
    {
        StartLevel(8);
        // The axe uses the same count. 9 of 15 presses fill 0.6, and the 15th fells Tree1, drops
        // logs, hides the hit button, gives control back and opens the second tree, which takes
        // another 15.
        Lines("enter Wood1", "enter Wood2", "enter Rock", "click Craft", "enter DestinTree1");
        Assert.Equal("AxeAnimator", Get<Animator>("Player").runtimeAnimatorController.name);
        Press("AxeHit", 9);
        Assert.Equal(0.6f, Get<Image>("WorkProgress").fillAmount);
        Press("AxeHit", 6);
        Assert.True(Active("Logs2") && Active("DestinTree2") && !Active("AxeHit") && !Active("Tree1"));
        Assert.True(Get<ControllerHandler>("Player").enabled);
        Lines("enter DestinTree2");
        Press("AxeHit", 15);
        Assert.True(Active("Logs1") && !Active("Tree2"));
        Assert.True(Active("CompletePanel"));
    }

    [Fact]
    public void LevelSevenSignalFireCompletes()
    {
        StartLevel(7);
        // The fire button is hidden until Destin1. After the click the signal fire burns by 4.1 s,
        // and the level completes between 9.1 and 9.7 s after it.
        Assert.False(Active("Fire"));
        Lines("enter Destin1", "click Fire", "wait 4.1");
        Assert.True(Active("SignalFire") && Active("Flame") && !Active("Fire"));
        Lines("wait 5");
        Assert.False(Active("CompletePanel"));
        Lines("wait 0.6");
        Assert.True(Active("CompletePanel"));
    }

    [Fact]
    public void LevelNineEscapesOnTheRaft()
    {
        StartLevel(9);
        // Destin1 swaps the dummy raft for the working one with its own controls; rowing then
        // works as in level 1, and Destin2 completes the level.
        Lines("enter Destin1");
        Assert.True(Active("Raft9") && Active("RaftControls9") && !Active("RaftDummy") && !Active("Pause"));
        Lines("down Row", "wait 1");
        Assert.True(Get<Animator>("PaddingCharacter9").GetBool("isRafting"));
        Lines("up Row");
        Assert.True(Obj("Raft9").transform.position.x > 4.9f);
        Lines("enter Destin2");
        Assert.True(Active("CompletePanel"));
    }

    [Fact]
    public void LevelTenSharkStrikesThenTheShipEndsTheGame()
    {
        StartLevel(10);
        Assert.True(Active("RaftControls10") && Active("Broken_Raft") && !Active("Pause"));
        // The strike after an exit takes the bar from 0.55 to 0.2, a drop of 0.35. In the next
        // test the third strike empties it, the fill being clamped at 0, and fails the level.
        Lines("enter Shark Broken_Raft", "enter Shark Broken_Raft");
        Assert.Equal(0.55f, Game.HealthBar.fillAmount, 3);
        Lines("exit Shark Broken_Raft", "enter Shark Broken_Raft");
        Assert.Equal(0.2f, Game.HealthBar.fillAmount, 3);
        Assert.False(Active("FailPanel"));
        // Destin1 ends the game: the sea and raft controls go and the end screen shows. After End
        // the complete panel comes between 2.9 and 3.1 s, without Next since 10 is the last level,
        // and unlockLevel becomes 11.
        Lines("enter Destin1");
        Assert.True(Active("GameEnd") && !Active("Sea") && !Active("RaftControls10"));
        Lines("click End", "wait 2.9");
        Assert.False(Active("CompletePanel"));
        Lines("wait 0.2");
        Assert.True(Active("CompletePanel") && !Active("Next"));
        Assert.Equal(11, PlayerPrefs.GetInt("unlockLevel"));
    }

    [Fact]
    public void ThirdSharkStrikeFailsLevelTen()
    {
        StartLevel(10);
        Lines("enter Shark Broken_Raft", "exit Shark Broken_Raft", "enter Shark Broken_Raft", "exit Shark Broken_Raft", "enter Shark Broken_Raft");
        Assert.Equal(0f, Game.HealthBar.fillAmount);
        Assert.True(Active("FailPanel"));
        Assert.Contains("User Failed LevelNo : 10", Printed);
    }

    [Fact]
    public void NextAfterTheLastLevelReturnsToTheMenu()
    {
        StartLevel(9);
        // Next after level 9 opens level 10; calling next there returns to the menu at build index
        // 1.
        Lines("enter Destin1", "enter Destin2", "click Next", "wait 0.1");
        Assert.True(Active("Level10"));
        Game.next_button_pressed();
        Lines("wait 0.1");
        Assert.Equal(1, Engine.sceneIndex);
        Assert.True(Active("MainMenu"));
    }

    [Fact]
    public void CaveWeatherColliderSwapsTheRain()
    {
        StartLevel(2);
        Assert.True(Active("Rain") && !Active("CaveRain"));
        // Entering the cave mouth swaps the outdoor rain for cave rain; an exit followed by a new
        // enter brings the outdoor rain back.
        Lines("enter CaveMouth WeatherCollider");
        Assert.True(Active("CaveRain") && !Active("Rain"));
        Lines("exit CaveMouth WeatherCollider", "enter CaveMouth WeatherCollider");
        Assert.True(Active("Rain") && !Active("CaveRain"));
    }

    [Fact]
    public void LionAlertsAttacksEveryFourSecondsChasesAndDies()
    {
        int attacks = 0;
        Transform fell = null;
        // The handlers count attacks and keep the transform given to the death event. These are
        // static events, so the finally removes them so that later tests cannot call into this
        // one's locals.
        EnemyAI.AttackTarget_ attacked = amount => attacks++;
        EnemyAI.AnimalDeath died = pivot => fell = pivot;
        EnemyAI.OnTargetAttacked += attacked;
        EnemyAI.OnAnimalDeath += died;
        try
        {
            StartLevel(6);
            EnemyAI lion = Get<EnemyAI>("Lion");
            Assert.Equal("idle", Get<Animation>("Lion").lastPlayed);
            // The alert zone is used up on entry; inside the attack zone the lion switches to
            // attack.
            Lines("enter AlertZone");
            Assert.False(Active("AlertZone"));
            Lines("enter AttackZone");
            Assert.Equal(EnemyAI.State.attack, lion.currentState);
            Assert.Equal("attack", Get<Animation>("Lion").lastPlayed);
            // Two attacks within 6.1 s fit the four-second period.
            Lines("wait 6.1");
            Assert.Equal(2, attacks);
            // Moving the player 40 back puts him out of reach: within 0.02 s the lion runs, and it
            // makes no attack over the next 4 s.
            Obj("Player").transform.position = new Vector3(0, 0, -40);
            Lines("wait 0.02");
            Assert.Equal("run", Get<Animation>("Lion").lastPlayed);
            Lines("wait 4");
            Assert.Equal(2, attacks);
            // Back within reach, then killed: the damage stops with it.
            Obj("Player").transform.position = Obj("Lion").transform.position;
            Lines("wait 0.02");
            // Hit and death are forced directly. Death passes the Pivot transform to
            // OnAnimalDeath, no attack follows, and LionRoot is gone 5.1 s later.
            lion.ChangeState(EnemyAI.State.hit);
            Assert.Equal("hit", Get<Animation>("Lion").lastPlayed);
            lion.ChangeState(EnemyAI.State.death);
            Assert.Equal("death", Get<Animation>("Lion").lastPlayed);
            Assert.Equal(Obj("Pivot").transform, fell);
            Lines("wait 5.1");
            Assert.Equal(2, attacks);
            Assert.False(Active("LionRoot"));
        }
        finally
        {
            EnemyAI.OnTargetAttacked -= attacked;
            EnemyAI.OnAnimalDeath -= died;
        }
    }

    [Fact]
    public void AnimalWithoutDeathClipIsSwappedForItsDeadReplacement()
    {
        StartLevel(4);
        // The bear's forced death spawns a DeadBear copy within 0.1 s and removes BearRoot from
        // the scene.
        Get<EnemyAI>("Bear").ChangeState(EnemyAI.State.death);
        Lines("wait 0.1");
        Assert.True(Active("DeadBear(Clone)"));
        Assert.Null(Host.Find("BearRoot"));
    }

    [Fact]
    public void FinalDestinationCompletesTheLevel()
    {
        StartLevel(4);
        Assert.False(Active("CompletePanel"));
        // Reaching the final destination completes level 4 and unlocks level 5.
        Lines("enter FinalDestination");
        Assert.True(Active("CompletePanel"));
        Assert.Equal(5, PlayerPrefs.GetInt("unlockLevel"));
    }

    /// <summary>A neighbour beside the player, a target of the level handler, with its fist and the player's.</summary>
    NeighbourAI Neighbour(bool failWhenCaught, bool armedPatrol = false)
    {
        GameObject handler = Obj("LevelHandler");
        // One target in total and one remaining, so killing this neighbour finishes the level, as
        // the later "1 / 1" check shows.
        handler.GetComponent<LevelHandler>().TotalTargets = handler.GetComponent<LevelHandler>().RemainingTargets = 1;
        GameObject body = new GameObject("Neighbour", typeof(NavMeshAgent), typeof(Animation), typeof(Rigidbody), typeof(BoxCollider));
        body.tag = "Neighbour";
        body.transform.SetParent(handler.transform);
        // It starts 20 units to the side of the player, as a child of the level handler.
        body.transform.position = Obj("Player").transform.position + new Vector3(20, 0, 0);
        NeighbourAI ai = body.AddComponent<NeighbourAI>();
        // By default the waypoint list is empty; the armed variant gets two points 10 apart along
        // z from its start, so it walks that line.
        ai.patrolWayPoints = new Transform[0];
        if (armedPatrol)
        {
            ai.hasWeapon = true;
            ai.patrolWayPoints = new[] { Make("Waypoint1", body.transform.position), Make("Waypoint2", body.transform.position + new Vector3(0, 0, 10)) };
        }
        ai.isLevelFailWhenCaught = failWhenCaught;
        // Both fists sit on the player, so a scripted enter hits at once; each carries 30 damage,
        // points to the neighbour's body, and is flagged by whether it is the player's.
        foreach (string fist in new[] { "NeighbourFist", "PlayerFist" })
        {
            GotHit hit = new GameObject(fist, typeof(BoxCollider), typeof(GotHit)).GetComponent<GotHit>();
            hit.transform.position = Obj("Player").transform.position;
            hit.amount = 30;
            hit.NeghbourScript = body;
            hit.isPlayer = fist == "PlayerFist";
        }
        // It takes its pose first, then the player comes within range.
        Lines("wait 1.6");
        // The patrolling neighbour stays 20 away to walk its route; the others are moved 2 from
        // the player so the chase can begin.
        if (armedPatrol)
            return ai;
        body.transform.position = Obj("Player").transform.position + new Vector3(2, 0, 0);
        return ai;
    }

    [Fact]
    public void NeighbourChasesHitsThePlayerAndFallsToHisHits()
    {
        StartLevel(7);
        NeighbourAI ai = Neighbour(false);
        // Within 0.1 s the neighbour starts tracking, and within a second it reaches the player.
        Lines("wait 0.1");
        Assert.True(ai.isStartTracking);
        Lines("wait 1");
        Assert.True(ai.isReached);
        // The player steps back within range: the chase goes on; out of range: it stops and stands.
        Obj("Player").transform.position += new Vector3(-1.5f, 0, 0);
        Lines("wait 0.1");
        Assert.True(ai.isStartTracking && !ai.isReached);
        Obj("Player").transform.position += new Vector3(0, 0, 10);
        Lines("wait 0.1");
        Assert.False(ai.isStartTracking || ai.isPatrolling);
        Assert.Equal("idle", Get<Animation>("Neighbour").lastPlayed);
        Obj("Neighbour").transform.position = Obj("Player").transform.position + new Vector3(2, 0, 0);
        Lines("wait 1");
        Assert.True(ai.isReached);
        Lines("wait 3");
        Assert.True(ai.isHitting);
        // One neighbour hit of 30 leaves the player at 70 health, shown as 0.7 on the bar.
        Lines("enter NeighbourFist");
        Assert.Equal(70f, Get<CharacterHealth>("Player").CurrentHealth);
        Assert.Equal(0.7f, Game.HealthBar.fillAmount, 3);
        // The player punches every half second, at most 40 times, so the test cannot loop forever
        // if the neighbour never dies.
        for (int i = 0; i < 40 && !ai.isDied; i++)
            Lines("enter PlayerFist Neighbour", "exit PlayerFist Neighbour", "wait 0.5");
        Assert.True(ai.isDied);
        Assert.Equal("death", Get<Animation>("Neighbour").lastPlayed);
        // About 1.2 s after the death the counter reads "1 / 1" and the level completes.
        Lines("wait 1.2");
        Assert.Equal("1 / 1", Get<Text>("Targets").text);
        Assert.True(Active("CompletePanel"));
    }

    static Transform Make(string name, Vector3 position)
    {
        GameObject go = new GameObject(name);
        go.transform.position = position;
        return go.transform;
    }

    [Fact]
    public void ArmedNeighbourPatrolsThenSwingsFromFurther()
    {
        StartLevel(7);
        NeighbourAI ai = Neighbour(false, true);
        Assert.True(ai.isPatrolling);
        // The armed neighbour patrols its z line, staying within -4.9..5. Placed 2.2 from the
        // player, it reaches him within 3.1 s and plays a sword or kicking clip numbered 01 or 02.
        Assert.InRange(Obj("Neighbour").transform.position.z, -4.9f, 5f);
        Obj("Neighbour").transform.position = Obj("Player").transform.position + new Vector3(2.2f, 0, 0);
        Lines("wait 3.1");
        Assert.True(ai.isReached);
        Assert.Matches("^(sword|kicking)0[12]$", Get<Animation>("Neighbour").lastPlayed);
    }

    [Fact]
    public void PlayerHitTakesThreeTimesTheAmountUnlessDodged()
    {
        StartLevel(7);
        NeighbourAI ai = Neighbour(false);
        // Health is raised so that no punch kills it; a direct gotHit with false takes the full
        // 90.
        ai.currentHealth = 1000;
        ai.gotHit(90, false);
        Assert.Equal(910, ai.currentHealth);
        // A fixed seed makes the dodges repeat from run to run. Each player punch takes 90, three
        // times the fist's 30, or nothing when dodged, and the 1..9 bound requires both outcomes
        // across the ten punches.
        Random.InitState(1);
        int dodged = 0;
        for (int i = 0; i < 10; i++)
        {
            int before = ai.currentHealth;
            Lines("enter PlayerFist Neighbour", "exit PlayerFist Neighbour", "wait 0.5");
            Assert.Contains(before - ai.currentHealth, new[] { 0, 90 });
            if (before == ai.currentHealth)
                dodged++;
        }
        Assert.InRange(dodged, 1, 9);
    }

    [Fact]
    public void NeighbourHitsFailTheLevelAtZeroHealthOrWhenCaught()
    {
        StartLevel(7);
        Neighbour(false);
        // Four neighbour hits of 30 take 120, health stops at 0, and the fail panel shows.
        for (int i = 0; i < 4; i++)
            Lines("enter NeighbourFist", "exit NeighbourFist", "wait 0.5");
        Assert.Equal(0f, Get<CharacterHealth>("Player").CurrentHealth);
        Assert.True(Active("FailPanel"));

        StartLevel(7);
        // With failWhenCaught the level fails between 0.4 and 0.6 s after the neighbour is placed
        // beside the player, with no hit needed.
        Neighbour(true);
        Lines("wait 0.4");
        Assert.False(Active("FailPanel"));
        Lines("wait 0.2");
        Assert.True(Active("FailPanel"));
    }

    [Fact]
    public void MapIconFollowsItsOwnerWithinThePanelAndGoesWithIt()
    {
        StartLevel(3);
        GameObject owner = new GameObject("Marked");
        // An owner at (50, 0, 1000) gets its icon moved under the Map panel at (150, 200, 0).
        owner.transform.position = new Vector3(50, 0, 1000);
        MapManager.RegisterMapObject(owner, Get<Image>("PlayerIcon"));
        Lines("wait 0.1");
        Image icon = MapManager.mapObjs[0].mapIcon;
        Assert.Equal(Obj("Map").transform, icon.transform.parent);
        Assert.Equal(new Vector3(150, 200, 0).ToString(), icon.transform.position.ToString());
        // Removing the owner empties mapObjs and destroys the icon. The check uses == because a
        // destroyed Unity object compares equal to null while the reference itself stays set.
        MapManager.RemoveMapObject(owner);
        Lines("wait 0.1");
        Assert.Empty(MapManager.mapObjs);
        Assert.True(icon == null);
    }

    [Fact]
    public void SoundManagerStaysOneAndPlaysAtTheSavedVolume()
    {
        StartLevel(1);
        Lines("key Escape", "wait 1.2", "click Home", "wait 0.1");
        // After going home from level 1, exactly one SoundManager object exists and the menu music
        // plays.
        Assert.Single(Engine.All(), go => go.name == "SoundManager");
        Assert.Equal("MenuMusic", Get<AudioSource>("Music").clip.name);
        SoundManager_Script sound = SoundManager_Script._instance;
        // The punch clip is set between 0.6 and 0.8 s after the call, and every source then plays
        // at the 0.4 saved just before.
        PlayerPrefs.SetFloat("savedVolume", 0.4f);
        sound.kickPunchSound(sound.Punch);
        Lines("wait 0.6");
        Assert.Null(Get<AudioSource>("Combat").clip);
        Lines("wait 0.2");
        Assert.Equal("Punch", Get<AudioSource>("Combat").clip.name);
        sound.FootStepsSound(sound.FootStep);
        sound.PickUpSound(sound.pickUp);
        sound.levelFail_Or_CompleteSound(sound.levelFail);
        foreach (string source in new[] { "Combat", "Footsteps", "Pickups", "Results" })
            Assert.Equal(0.4f, Get<AudioSource>(source).volume);
        Assert.True(Get<AudioSource>("Pickups").isPlaying);
    }
}
