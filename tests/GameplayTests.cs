/*
 * Plays missions end to end through the helpers in Play: each test starts from a fresh launch at
 * the main menu, drives the menu into a night or snow mission with Mission, and steers the player
 * by setting the joystick axes with Move. Game time advances through Until and Engine.Wait, and
 * the tests then read names, texts, sprites, positions and animator parameters off the live scene.
 * Sound checks count clip names in Engine.Played, which grows over the whole test unless it is
 * cleared, and Dispose fails the test if the engine logged any error.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

// Missions played from the splash through the menu, as a player would.
public class GameplayTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new instance for every test, so each test starts with the selected level back
    /// at 1 and with Start relaunching the game from the splash.
    /// </summary>
    public GameplayTests()
    {
        Constants.SelectedLevel = 1;
        Start();
    }

    /// <summary>
    /// Runs after each test, and the joined error list becomes the failure message, so a failure
    /// shows every logged engine error and not just their count.
    /// </summary>
    public void Dispose() { Assert.True(Engine.Errors.Count == 0, string.Join("\n", Engine.Errors)); }

    /// <summary>
    /// If Find returns null for the name, the GetComponent call fails with a NullReferenceException
    /// instead of returning null.
    /// </summary>
    static Animator Animator(string name) { return Engine.Find(name).GetComponent<Animator>(); }
    /// <summary>
    /// Counts the entries of the play log that match the clip name, so a clip played twice gives 2;
    /// tests use this to require a sound exactly once or twice.
    /// </summary>
    static int Count(string clip) { return Engine.Played.Count(c => c == clip); }

    /// <summary>
    /// Runs twice: mode 1 picks the night missions and must end in the GamePlay scene, and mode 2
    /// picks the snow missions and must end in Gameplay2.
    /// </summary>
    [Theory]
    [InlineData(1, "GamePlay")]
    [InlineData(2, "Gameplay2")]
    public void LoadingFillsThenContinueOpensTheModesScene(int mode, string scene)
    {
        Click("Play");
        Click(mode == 1 ? "NightMissions" : "SnowMissions");
        Click("Level1");
        Click("PlayLevel");
        // This Continue leaves character selection for the loading panel; a second Continue
        // appears only once loading finishes.
        Click("Continue");
        Assert.Equal("level # 1", Text("LevelNo"));
        Engine.Wait(1);
        // One second into loading, the bar must be between a fifth and half full, so it fills over
        // time and not all at once.
        Assert.InRange(Get<Image>("Progress").fillAmount, 0.2f, 0.5f);
        Assert.False(Shown("Continue"));
        // Until gives up after its default 30 s of game time, so the Continue button must replace
        // the progress bar within that time.
        Until(() => Shown("Continue"));
        Assert.False(Shown("ProgressBar"));
        Click("Continue");
        // A short wait lets the scene change that Continue starts complete before the active scene
        // is read.
        Engine.Wait(0.2f);
        Assert.Equal(scene, Scene);
    }

    [Fact]
    public void ObjectiveTypesOutThenOkStartsTheClockUntilTimeOutAndReplay()
    {
        // The clock is left stopped so that the typing of the objective can be watched from its
        // start.
        Mission(1, 1, false);
        Engine.Wait(1);
        // After one second only part of the objective has been typed, so only its opening is
        // checked.
        Assert.StartsWith("Night 1: g", Text("Objective"));
        Assert.False(Shown("OK"));
        Until(() => Shown("OK"));
        Assert.Equal("Night 1: get past the guard and destroy the item.", Text("Objective"));
        Assert.Contains("objective_1", Engine.Played);
        Assert.False(Shown("GamePlayPanel"));

        Click("OK");
        // The clock reads 59 as soon as OK is pressed and 29 thirty seconds later, so it counts
        // down one second per second of game time.
        Assert.Equal("59", Text("Timer"));
        Engine.Wait(30);
        Assert.Equal("29", Text("Timer"));
        // Up to 31 s covers the 29 s left plus some slack for the game-over panel to appear once
        // the timer reaches 0.
        Until(() => Shown("GameOverPanel"), 31);
        Assert.Equal("0", Text("Timer"));
        Assert.Contains("game_over", Engine.Played);

        Click("Replay");
        Assert.Equal("GamePlay", Scene);
        Assert.True(Shown("ObjectivePanel") && !Shown("GameOverPanel"));
        // Replay must leave time running at normal speed again.
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void JoystickWalksAndBoostRunsAhead()
    {
        Mission(1, 1, false);
        // Input given before OK is pressed must not move the player, so x stays at 0 until the
        // clock starts.
        Move(1, 0);
        Until(() => Shown("OK"));
        Assert.Equal(0, Position("Player").x);
        Click("OK");
        Move(1, 0);
        Engine.Wait(2);
        Move(0, 0);
        // Two seconds at full right axis end near x = 5, which works out to a walking speed of 2.5
        // units per second.
        Assert.InRange(Position("Player").x, 4.8f, 5.2f);
        // Hold and Release return whether a Boost button was found. With the stick centred, boost
        // still moves the player along z: 2 s at 5 units per second gives 10, and the second after
        // release may add at most 0.6 more, while y stays 0.
        Assert.True(Engine.Hold("Boost"));
        Engine.Wait(2);
        Assert.True(Engine.Release("Boost"));
        Engine.Wait(1);
        Assert.InRange(Position("Player").z, 9.8f, 10.6f);
        Assert.Equal(0, Position("Player").y);
    }

    [Fact]
    public void GuardPatrolsThenChasesWithinRangeAndCatchesThenHome()
    {
        // The clock is started here, so the guard is already patrolling when the test begins.
        Mission(1, 1);
        Animator guard = Animator("Guard");
        // The guard has moved once its z passes 0.5, and Enemy then holds 1 while it patrols.
        Until(() => Position("Guard").z > 0.5f);
        Assert.Equal(1, guard.GetInteger("Enemy"));

        float seen = 0;
        // Each frame steers the player straight at the guard and records the distance on the first
        // frame that Enemy becomes 2, which also ends the loop.
        Until(() =>
        {
            Vector3 toGuard = Position("Guard") - Position("Player");
            if (guard.GetInteger("Enemy") == 2) seen = toGuard.magnitude;
            Vector3 way = toGuard.normalized;
            Move(way.x, way.z);
            return seen > 0;
        });
        Move(0, 0);
        // The guard must notice the player between 6.5 and 7 units away and play the alert clip.
        Assert.InRange(seen, 6.5f, 7);
        Assert.Contains("alert", Engine.Played);
        Until(() => Shown("GameOverPanel"));
        // The hit clip must play exactly once, and the guard must end with Enemy at 3.
        Assert.Equal(1, Count("player_hit"));
        Assert.Equal(3, guard.GetInteger("Enemy"));

        Click("Home");
        Assert.Equal("MainMenu", Scene);
    }

    [Fact]
    public void NightPickUpCompletesTheLevelWithRewardsAndUnlocksTheNext()
    {
        Mission(1, 1);
        // Walking forward along z brings the player to the item, and the PickUp button shows only
        // once the player is close enough.
        Move(0, 1);
        Until(() => Shown("PickUp"));
        Move(0, 0);
        Click("PickUp");
        // Picking up hides the item at once, and the level-complete panel must follow within 3 s.
        Assert.False(Shown("Item"));
        Until(() => Shown("LevelCompletePanel"), 3);
        // One more frame lets the panel fill in its texts before they are read.
        Engine.Frame();
        // Rewards: a bonus of 150 shown and added to the total score, 50 cash, and XP equal to the
        // first entry of the level manager's XP rewards.
        Assert.Equal("150", Text("TotalBonus"));
        Assert.Equal(50, PlayerPrefs.GetInt("Cash"));
        Assert.Equal(150, Constants.GetTotalScore());
        Assert.Equal(Get<LevelManager>("LevelManager").levelXpReward[0], PlayerPrefs.GetInt("XP"));

        // Next returns to the main menu, where level 2 is now open and level 1 shows the completed
        // sprite.
        Click("Next");
        Assert.Equal("MainMenu", Scene);
        Click("Play");
        Click("NightMissions");
        Assert.True(Enabled("Level2"));
        Assert.Equal("completed", Sprite("Level1"));
    }

    [Fact]
    public void SnowDropPointPromptsWithoutLootThenTakesTheStolenItem()
    {
        // Walking forward first reaches the drop point, which only prompts while no item is held.
        Mission(2, 2);
        Move(0, 1);
        Until(() => Shown("TaskPrompt"));
        Assert.Equal("You Need To Pickup the item before dropping it off.", Text("TaskText"));
        Click("PromptOK");
        // The item lies behind the start, so the player turns back to reach it.
        Move(0, -1);
        Until(() => Shown("PickUp"));
        Move(0, 0);
        Click("PickUp");
        // Picking up sets the stolen flag and opens a guide popup, which the test closes before
        // walking on.
        Assert.True(Constants.stolen);
        Assert.True(Shown("GuidePopup"));
        Click("GuideOK");

        Move(0, 1);
        // Reaching the drop point while carrying the item shows Loot1 in its place, completes the
        // level, saves Building0Loot1 as the string "true" and clears the stolen flag.
        Until(() => Shown("Loot1"));
        Move(0, 0);
        Assert.False(Shown("DropPoint"));
        Until(() => Shown("LevelCompletePanel"), 3);
        Assert.Equal("true", PlayerPrefs.GetString("Building0Loot1"));
        Assert.False(Constants.stolen);
    }

    [Fact]
    public void PoliceChaseOnlyWhileCarryingLootAndCatch()
    {
        Mission(2, 2);
        PolicemanController police = Get<PolicemanController>("Police");
        // Walking left for 3 s from beside the item, without holding it, must not start the chase.
        Move(0, 1);
        Until(() => Shown("PickUp"));
        Move(-1, 0);
        Engine.Wait(3);
        Assert.False(police.chasePlayer);

        // Back to the item, take it and head left again: now the police chase, and standing still
        // lets them catch the player.
        Move(1, 0);
        Until(() => Shown("PickUp"));
        Move(0, 0);
        Click("PickUp");
        Click("GuideOK");
        Move(-1, 0);
        Until(() => police.chasePlayer);
        Move(0, 0);
        Until(() => Shown("GameOverPanel"));
        // Being caught plays hands_up and leaves the police animator at Enemy 3, the same value
        // the guard shows after its catch.
        Assert.Contains("hands_up", Engine.Played);
        Assert.Equal(3, Animator("Police").GetInteger("Enemy"));
    }

    [Fact]
    public void OwnedBuildingOpensItsDoorAndAnUnownedOneOffersTheBuyScreen()
    {
        // The saved cash is 550 while the in-memory cash is 0, and the building screen shows 550.
        PlayerPrefs.SetInt("Cash", 550);
        Constants.currentCash = 0;
        Mission(2, 2);
        Move(0, 1);
        Until(() => Shown("BuyBuilding"));
        Move(0, 0);
        Click("BuyBuilding");
        Assert.Equal("100", Text("BuildingPrice"));
        Assert.Equal("550", Text("BuildingCash"));
        // Buying the building priced at 100 leaves 450 and marks its billboard with "Owned..!!".
        Click("Buy");
        Assert.True(Shown("BoughtMessage"));
        Assert.Equal("450", Text("BuildingCash"));
        Assert.Equal("Owned..!!", Text("Billboard1"));
        Click("Continue");
        Assert.False(Shown("BuildingPanel"));
        Assert.True(Shown("Entrance"));

        // While the player backs away for 1.5 s the door's animator stays disabled; walking up to
        // the owned building enables it, and no buy button is offered there.
        Animator door = Animator("BuildingDoor");
        Move(0, -1);
        Engine.Wait(1.5f);
        Assert.False(door.enabled);
        Move(0, 1);
        Until(() => door.enabled);
        Assert.False(Shown("BuyBuilding"));

        // The building to the right costs 500, more than the 450 left, so Buy shows the low-cash
        // message instead of the bought one.
        Move(1, 0);
        Until(() => Shown("BuyBuilding"));
        Move(0, 0);
        Click("BuyBuilding");
        Assert.Equal("500", Text("BuildingPrice"));
        Assert.False(Shown("BoughtMessage"));
        Click("Buy");
        Assert.True(Shown("LowCash"));
        Click("LowCashOK");
        Click("BuildingBack");
        // After leaving the screen, 1.2 s of moving right takes the player to where the buy button
        // is hidden again.
        Move(1, 0);
        Engine.Wait(1.2f);
        Assert.False(Shown("BuyBuilding"));
    }

    [Fact]
    public void ShowroomBrowsesWithWrapAndBuysToCompleteTheLevel()
    {
        // Player level 2 is saved and the game is relaunched so the level is read; 100 cash is all
        // the player has.
        PlayerPrefs.SetInt("Cash", 100);
        PlayerPrefs.SetInt(Constants.levelPref, 2);
        Relaunch();
        Assert.Equal("LVL 2", Text("PlayerLevel"));
        Mission(2, 1);
        // The objective hides the game canvas, and the showroom UI must come up within 4 s;
        // Mission pressed no OK here, since mode 2 level 1 is excluded.
        Assert.True(Shown("ShowroomObjective") && !Shown("GameCanvas"));
        Until(() => Shown("ShowroomUI"), 4);
        Assert.Equal("100", Text("ShowroomCash"));
        // Left wraps from the starting car to one priced above 100; Right returns to the starting
        // car, which costs exactly 100, as cash goes from 100 to 0.
        Click("Left");
        Click("Buy");
        Assert.True(Shown("LowCash"));
        Click("LowCashOK");
        Click("Right");
        Click("Buy");
        Assert.Equal("Owned..!!", Text("Billboard1"));
        Assert.Equal("0", Text("ShowroomCash"));
        // An owned car hides the Buy button, and buying completes the level within 3 s.
        Assert.False(Shown("Buy"));
        Until(() => Shown("LevelCompletePanel"), 3);
        Assert.False(Shown("Showroom"));

        Click("Next");
        // With cash raised to 500 for a second run, the first car is already owned, so Buy starts
        // hidden, and the next car's purchase marks Billboard2.
        PlayerPrefs.SetInt("Cash", 500);
        Mission(2, 1);
        Until(() => Shown("ShowroomUI"), 4);
        Assert.False(Shown("Buy"));
        Click("Right");
        Click("Buy");
        Assert.Equal("Owned..!!", Text("Billboard2"));
        Until(() => Shown("LevelCompletePanel"), 3);
    }

    [Fact]
    public void PauseResumesRestartsAndGoesHome()
    {
        Mission(1, 1);
        Click("Pause");
        Assert.True(Shown("PausePanel"));
        string timer = Text("Timer");
        // While paused, neither the stick nor 5 s of waiting may change the player's position or
        // the timer.
        Move(0, 1);
        Vector3 player = Position("Player");
        Engine.Wait(5);
        Assert.Equal(timer, Text("Timer"));
        Assert.Equal(player, Position("Player"));
        Click("Resume");
        Assert.False(Shown("PausePanel"));
        // 1.5 s after Resume, the timer text must have changed.
        Engine.Wait(1.5f);
        Assert.NotEqual(timer, Text("Timer"));
        Move(0, 0);
        Click("Pause");
        // Restart reloads GamePlay with the objective panel up and time at 1; Home from a later
        // pause returns to the menu with time also at 1.
        Click("Restart");
        Assert.Equal("GamePlay", Scene);
        Assert.True(Shown("ObjectivePanel") && !Shown("PausePanel"));
        Assert.Equal(1, Time.timeScale);
        Until(() => Shown("OK"));
        Click("OK");
        Click("Pause");
        Click("Home");
        Assert.Equal("MainMenu", Scene);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void DoorsOpenAsThePlayerComesAndCloseAfterTheirDelay()
    {
        Mission(1, 10);
        // Each entry holds a door name, the Door value its first child's animator must show as the
        // player passes it, and the value it must show at the end.
        var doors = new[] {
            ("Door4In", 3, 4), ("Door4Out", 1, 2), ("Door5In", 3, 4), ("Door5Out", 1, 2), ("Door6LeftIn", 0, 0),
            ("Door6LeftOut", 1, 2), ("Door6RightIn", 3, 4), ("Door6RightOut", 1, 2), ("Door7LeftIn", 3, 4), ("Door7LeftOut", 1, 2),
            ("Door7RightIn", 3, 4), ("Door7RightOut", 1, 2), ("DoorOpen2", 1, 2), ("DoorOpenFromIn2", 3, 4), ("DoubleDoor", 2, 1) };
        // The sound log is cleared so the open and close counts below cover only this walk.
        Engine.Played.Clear();
        Move(-1, 0);
        // Walking left, each door is checked on the first frame the player's x drops below the
        // door's x.
        foreach (var (name, open, closed) in doors)
        {
            Animator leaf = Engine.Find(name).transform.GetChild(0).GetComponent<Animator>();
            Until(() => Position("Player").x < Position(name).x);
            Assert.Equal(open, leaf.GetInteger("Door"));
        }
        Until(() => Animator("GateLeft").GetInteger("Door") == 2);
        Move(0, 0);
        // The left gate still shows 2 after 26 s with the player standing near it.
        Engine.Wait(26);
        Assert.Equal(2, Animator("GateLeft").GetInteger("Door"));
        // One second moving right, then 10 s standing still, after which every listed door must
        // show its end value.
        Move(1, 0);
        Engine.Wait(1);
        Move(0, 0);
        Engine.Wait(10);
        foreach (var (name, open, closed) in doors)
            Assert.Equal(closed, Engine.Find(name).transform.GetChild(0).GetComponent<Animator>().GetInteger("Door"));
        Assert.Equal(1, Animator("Leaf2").GetInteger("Door"));
        // Door sounds: open and close are each played exactly 8 times during the walk.
        Assert.Equal(8, Count("door_open"));
        Assert.Equal(8, Count("door_close"));
        Assert.Equal(2, Animator("GateRight").GetInteger("Door"));
        // The right gate shows 2 until 25 more seconds have passed, and then 1.
        Engine.Wait(25);
        Assert.Equal(1, Animator("GateRight").GetInteger("Door"));
    }

    [Fact]
    public void TrafficStopsAndHonksForThePlayerAndAnOwnerPausesAtATrigger()
    {
        Mission(1, 10);
        Move(0, -1);
        // The player walks to z = -10 or below, and a car then stops for the player and honks.
        Until(() => Position("Player").z <= -10);
        Move(0, 0);
        Until(() => Count("horn") > 0);
        float stoppedAt = Position("Car").x;
        Engine.Wait(3);
        // The car's x stays fixed for 3 s, and the horn has sounded exactly twice.
        Assert.Equal(stoppedAt, Position("Car").x);
        Assert.Equal(2, Count("horn"));
        // After the player steps away, the car is still stopped 1 s later and moves on within
        // another 1.5 s.
        Move(0, 1);
        Engine.Wait(1.5f);
        Move(0, 0);
        Engine.Wait(1);
        Assert.Equal(stoppedAt, Position("Car").x);
        Engine.Wait(1.5f);
        Assert.NotEqual(stoppedAt, Position("Car").x);

        hoMove owner = Get<hoMove>("Owner");
        // The owner clears orientToPath while it waits at a trigger, and its x then stays fixed.
        Until(() => !owner.orientToPath);
        float pausedAt = Position("Owner").x;
        // A copy placed 3 units behind the owner, along the owner's facing direction, follows it:
        // the owner stays put for 3.6 s, then sets orientToPath again and moves, and the copy must
        // set orientToPath within 3 s.
        hoMove next = UnityEngine.Object.Instantiate(owner.gameObject).GetComponent<hoMove>();
        next.transform.position = owner.transform.position - owner.transform.TransformDirection(Vector3.forward) * 3;
        Engine.Wait(3.6f);
        Assert.Equal(pausedAt, Position("Owner").x);
        Engine.Wait(0.5f);
        Assert.True(owner.orientToPath);
        Assert.NotEqual(pausedAt, Position("Owner").x);
        Until(() => next.orientToPath, 3);
    }

    [Fact]
    public void AmbientCharactersAnimateAndACivilianAlertsAndCalms()
    {
        Mission(1, 1);
        Assert.True(Animator("Agent").GetBool("Agent"));
        // The agent's ID lies between 0 and 6, while the casino enemy's ID is 3.
        Assert.InRange(Animator("Agent").GetFloat("AgentID"), 0, 6);
        Assert.True(Animator("CasinoEnemy").GetBool("Enemy"));
        Assert.Equal(3, Animator("CasinoEnemy").GetFloat("EnemyID"));
        Assert.True(Animator("Dancer").GetBool("Dance"));
        Assert.True(Animator("LoopDancer").GetBool("LoopDance") && !Animator("LoopDancer").GetBool("Dance"));
        // The car body's first material is named car1, car2 or car3.
        Assert.Matches("^car[123]$", Get<MeshRenderer>("CarBody").sharedMaterials[0].name);
        Assert.False(Shown("Effect"));
        Assert.True(Shown("Pointer1") && !Shown("Pointer2"));

        Animator civilian = Animator("Civilian");
        Assert.True(civilian.GetBool("CanWalk"));
        // Key A makes the civilian stand with Stand_ID 1 and run after 1.1 s; key N returns it to
        // walking.
        Engine.PressKey(KeyCode.A);
        Assert.True(civilian.GetBool("CanStand") && !civilian.GetBool("CanWalk"));
        Assert.Equal(1, civilian.GetFloat("Stand_ID"));
        Engine.Wait(1.1f);
        Assert.True(civilian.GetBool("CanRun"));
        Engine.PressKey(KeyCode.N);
        Assert.True(civilian.GetBool("CanWalk") && !civilian.GetBool("CanRun"));
    }

    [Fact]
    public void HelpPopUpShowsAndClosesAndGivingUpEndsInGameOver()
    {
        Mission(1, 1);
        Click("Help");
        // HelpClose removes the popup, and pressing Help again creates a new HelpPopUp(Clone).
        Assert.Equal("Help", Text("HelpTitle"));
        Assert.Equal("Keep out of sight and watch the clock.", Text("HelpMessage"));
        Click("HelpClose");
        Assert.False(Shown("HelpPopUp(Clone)"));
        Click("Help");
        Assert.True(Shown("HelpPopUp(Clone)"));
        Click("Pause");
        // From the pause panel, GiveUp opens a popup whose button reads Back; pressing it ends in
        // game over with time stopped at 0.
        Click("GiveUp");
        Assert.Equal("Back", Text("GiveUpButtonText"));
        Click("GiveUpBack");
        Assert.True(Shown("GameOverPanel"));
        Assert.False(Shown("GiveUpPopUp(Clone)"));
        Assert.Equal(0, Time.timeScale);
    }
}
