/*
 * Exercises the main menu and its side screens after a fresh launch: panel navigation, level and
 * character selection, options, daily bonus, timed free cash, lucky bonus, vehicle shop, store
 * links, XP display, the orbiting camera and the control room screen. As in the gameplay tests,
 * the constructor sets level 1 and runs Start, and Dispose fails the test on any logged engine
 * error. Saved values are set through PlayerPrefs, followed by Relaunch, so that the menu reads
 * them again.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;
using static Play;

// The menus, played from the splash through the main menu.
public class MenuTests : IDisposable
{
    public MenuTests()
    {
        Constants.SelectedLevel = 1;
        Start();
    }

    /// <summary>
    /// Runs after each test and fails it if the engine logged any error.
    /// </summary>
    public void Dispose() { Assert.Empty(Engine.Errors); }

    [Fact]
    public void SplashTapOpensTheMenuWithMusic()
    {
        // After the splash loads and one frame runs, the last clip played must be the menu music,
        // and it is still playing after Tap opens MainMenu.
        Engine.LoadScene("Splash");
        Engine.Frame();
        Assert.Equal("menu_music", Engine.Played[^1]);
        Click("Tap");
        Assert.Equal("MainMenu", Scene);
        AudioSource music = FindSound();
        Assert.True(music.isPlaying);
        Assert.Equal("menu_music", music.clip.name);
    }

    /// <summary>
    /// The music is read from the audio source on the object that holds the SoundController.
    /// </summary>
    static AudioSource FindSound() { return UnityEngine.Object.FindObjectOfType<SoundController>().GetComponent<AudioSource>(); }

    [Fact]
    public void MenuStepsDownToLevelsAndBackUp()
    {
        // Cash and score are saved first, and the game is then relaunched so that the menu shows
        // them.
        PlayerPrefs.SetInt("Cash", 250);
        PlayerPrefs.SetInt("TotalScore", 40);
        Relaunch();
        Assert.Equal("250", Text("Cash"));
        Assert.Equal("40", Text("Score"));

        Click("Play");
        Assert.Equal("Mission Selection", Text("Title"));
        // Each step down hides Exit and Main and shows Back, and two presses of Back restore the
        // top menu.
        Assert.True(Shown("Back") && !Shown("Exit") && !Shown("Main"));
        Click("SnowMissions");
        Assert.Equal("Level Selection", Text("Title"));
        Assert.True(Shown("SnowLevels") && !Shown("NightLevels"));
        Click("Back");
        Assert.True(Shown("MissionPanel") && !Shown("LevelPanel"));
        Click("Back");
        Assert.Equal("Menu", Text("Title"));
        Assert.True(Shown("Main") && Shown("Exit") && !Shown("Back"));
    }

    [Fact]
    public void LevelSelectShowsSavedProgressThenCharacterSelect()
    {
        // Saved progress of 3 in night mode: level 2 shows as completed, level 3 is open but not
        // completed, and level 4 is locked.
        PlayerPrefs.SetInt("MissionMode_1", 3);
        Click("Play");
        Click("NightMissions");
        Assert.Equal("completed", Sprite("Level2"));
        Assert.Equal("level", Sprite("Level3"));
        Assert.True(Enabled("Level3"));
        Assert.False(Enabled("Level4"));

        Click("Level3");
        // Clicking a level button stores that level as the selected one.
        Assert.Equal(3, Constants.SelectedLevel);
        Click("PlayLevel");
        Assert.True(Shown("CharacterPanel"));
    }

    [Fact]
    public void CharacterSelectWrapsAndLockedOnesStayLockedUnpaid()
    {
        Click("Play");
        Click("NightMissions");
        Click("Level1");
        Click("PlayLevel");
        Assert.Equal("Character 1: speed 2.5, boost 5", Text("Stats"));
        Assert.True(Enabled("Continue"));

        // Left from the first character wraps to the tenth, which is locked; Buy and UnlockAll
        // without payment keep it locked and player9 at 0.
        Click("Left");
        Assert.Equal("Character 10: speed 4.5, boost 17", Text("Stats"));
        Assert.True(Shown("Lock"));
        Assert.False(Enabled("Continue"));
        Click("Buy");
        Click("UnlockAll");
        Assert.False(Enabled("Continue"));
        Assert.Equal(0, PlayerPrefs.GetInt("player9"));

        // Right wraps back to the first character, and Continue saves the selected key and opens
        // loading.
        Click("Right");
        Assert.False(Shown("Lock"));
        Click("Continue");
        Assert.True(Shown("LoadingPanel") && !Shown("CharacterPanel"));
        Assert.True(PlayerPrefs.HasKey("selected"));
    }

    [Fact]
    public void OptionsSwitchMusicSoundAndControls()
    {
        Click("Settings");
        // Turning music off stops the sound controller; with sound off, pressing Buttons plays no
        // button clip and sets the saved control to buttons.
        Click("Music");
        Assert.Equal("off", Sprite("Music"));
        Assert.False(FindSound().isPlaying);
        Click("Sound");
        Assert.Equal("off", Sprite("Sound"));
        Engine.Played.Clear();
        Click("Buttons");
        Assert.DoesNotContain("button", Engine.Played);
        Assert.Equal("buttons", Constants.GetVehicleControl());
        Assert.Equal("checked", Sprite("Buttons"));

        Click("Music");
        Assert.True(FindSound().isPlaying);
        // Picking tilt on the controls panel saves it and closes the panel.
        Click("Controls");
        Click("SelectTilt");
        Assert.Equal("tilt", Constants.GetVehicleControl());
        Assert.False(Shown("ControlsPanel"));
    }

    [Fact]
    public void DailyBonusShowsOnFirstStartAndAgainAfterADay()
    {
        // No daily bonus panel shows at first launch, and one second after opening the garage the
        // day 1 claim is shown.
        Assert.False(Shown("DailyBonusPanel"));
        Click("Garage");
        Engine.Wait(1);
        Assert.True(Shown("ClaimDay1"));
        // Day 1 gives 100 cash and plays the coins clip, after which its button is disabled.
        Click("ClaimDay1");
        Assert.Equal("100", Text("Cash"));
        Assert.Contains("coins", Engine.Played);
        Assert.True(Shown("Collected"));
        Assert.False(Enabled("ClaimDay1"));

        // A relaunch on the same day shows no panel.
        Relaunch();
        Engine.Wait(2);
        Assert.False(Shown("DailyBonusPanel"));

        // Setting the saved login 25 hours back makes the next launch a new day: day 2 takes cash
        // from 100 to 300, and the collected count becomes 2.
        PlayerPrefs.SetString("LoginDayTime", DateTime.Now.AddHours(-25).ToString());
        Relaunch();
        Engine.Wait(1);
        Assert.False(Enabled("ClaimDay1"));
        Click("ClaimDay2");
        Assert.Equal("300", Text("Cash"));
        Assert.Equal(2, PlayerPrefs.GetInt("CurrentGiftCollected"));
    }

    [Fact]
    public void DailyBonusCycleStartsOverAfterTheSeventhDay()
    {
        // With 6 gifts collected and the last login two days ago, claiming day 7 shows 500 cash
        // and resets the collected count to 0.
        PlayerPrefs.SetInt("HasLogin", 0);
        PlayerPrefs.SetInt("CurrentGiftCollected", 6);
        PlayerPrefs.SetString("LoginDayTime", DateTime.Now.AddDays(-2).ToString());
        Relaunch();
        Engine.Wait(1);
        Click("ClaimDay7");
        Assert.Equal("500", Text("Cash"));
        Assert.Equal(0, PlayerPrefs.GetInt("CurrentGiftCollected"));
    }

    [Fact]
    public void FreeCashCountsDownAndCarriesOverAClose()
    {
        Click("FreeCashButton");
        // Free cash can be collected at first open for 100 cash, and ten seconds later the
        // countdown reads 00h 29m 49s.
        Assert.Equal("Collect!\n100 Cash", Text("FreeCashTime"));
        Click("Collect");
        Assert.Equal(100, Constants.GetTotalCash());
        Assert.True(Shown("TimerRewardPanel_No_Timer"));
        Engine.Wait(10);
        Assert.Equal("Collect In:\n00h 29m 49s", Text("FreeCashTime"));
        // Closing the window does not stop the countdown: a second later it reads 29m 4x s, and
        // Collect only shows the running-timer panel and adds no cash.
        Click("CloseFreeCash");
        Assert.False(Shown("FreeCash(Clone)"));

        Click("FreeCashButton");
        Engine.Wait(1);
        Assert.StartsWith("Collect In:\n00h 29m 4", Text("FreeCashTime"));
        Click("Collect");
        Assert.True(Shown("TimerRewardPanel_timer_running"));
        Assert.Equal(100, Constants.GetTotalCash());
    }

    [Fact]
    public void FreeCashCountdownThatRanOutWhileClosedCanBeCollected()
    {
        // A saved 600 s countdown, with the last game 11 minutes ago, ran out while the game was
        // closed, so Collect pays at once; the time is saved as the text of DateTime.ToBinary.
        PlayerPrefs.SetFloat("RewardTimer", 600);
        PlayerPrefs.SetString("LastGameTime", DateTime.Now.AddMinutes(-11).ToBinary().ToString());
        Relaunch();
        Click("FreeCashButton");
        Assert.Equal("Collect!\n100 Cash", Text("FreeCashTime"));
        Click("Collect");
        Assert.Equal(100, Constants.GetTotalCash());
    }

    [Fact]
    public void LuckyBonusAwardsGoldThenPointsAtTheNextLuckyLevel()
    {
        // The lucky bonus gives 100, 150 or 200 gold and names the amount in its message;
        // afterwards the button is disabled and shows the next lucky level, 6.
        Click("Bonus");
        int gold = Constants.GetTotalCash();
        Assert.Contains(gold, new[] { 100, 150, 200 });
        Assert.Equal("You have been awarded with " + gold + " Gold", Text("BonusMessage"));
        Click("CollectBonus");
        Assert.False(Shown("CongratsPanel"));
        Assert.Equal("On Level: 6", Text("BonusLevel"));
        Assert.False(Enabled("Bonus"));
    }

    [Fact]
    public void VehicleShopLocksColoursPaintAndStickers()
    {
        Click("Garage");
        Assert.True(Enabled("Continue"));
        // The second vehicle is locked: Buy without payment changes nothing, while with Paid set
        // it unlocks the vehicle and saves Vehicle_1 as 1.
        Click("VehicleRight");
        Assert.True(Shown("VehicleLocked"));
        Click("BuyVehicle");
        Assert.False(Enabled("Continue"));
        AdsManager.Instance.Paid = true;
        Click("BuyVehicle");
        Assert.True(Enabled("Continue") && !Shown("VehicleLocked"));
        Assert.Equal(1, PlayerPrefs.GetInt("Vehicle_1"));
        // Two presses of Left from there land on Vehicle3 and hide Vehicle1.
        Click("VehicleLeft");
        Click("VehicleLeft");
        Assert.True(Shown("Vehicle3") && !Shown("Vehicle1"));

        Click("BuyColor2");
        // With no gold, the colour purchase offers the store; backing out leaves Color2 not
        // clickable.
        Assert.Equal("Not Enough Gold To Buy This \n Go To Store", Text("PopupMessage"));
        Click("GoToStore");
        Assert.True(Shown("ShopStore"));
        Click("ShopStoreBack");
        Click("BuyBack");
        Assert.False(Enabled("Color2"));

        // After adding 1600, confirming leaves 100, so the colour costs 1500; the buy button then
        // hides, and choosing the colour sets the body's texture.
        Constants.AddTotalCash(1600);
        Click("BuyColor2");
        Assert.Equal("Confirmation", Text("PopupTitle"));
        Click("BuyYes");
        Assert.Equal(100, Constants.GetTotalCash());
        Assert.False(Shown("BuyColor2"));
        Click("Color2");
        MeshRenderer body = Engine.Find("Vehicle3").transform.GetChild(0).GetComponent<MeshRenderer>();
        Assert.Equal("colour2", body.sharedMaterials[0].mainTexture.name);
        // Paint replaces the body's first material, and a sticker sets the first material of the
        // vehicle's second child.
        Click("Paint3");
        Assert.Equal("paint3", body.sharedMaterials[0].name);
        Click("Sticker1");
        Assert.Equal("sticker1", Engine.Find("Vehicle3").transform.GetChild(1).GetComponent<MeshRenderer>().sharedMaterials[0].name);
    }

    [Fact]
    public void StoreRemoveAdsMoreGamesAndRateUs()
    {
        // Purchases and opened links show up only in console output, so it is captured here, and
        // the writer is put back even if a step fails.
        var output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        try
        {
            Click("Store");
            Click("Pack2");
            Click("StoreBack");
            Assert.False(Shown("Store(Clone)"));
            Click("Store");
            Assert.True(Shown("Store(Clone)"));

            Click("RemoveAds");
            Assert.True(Shown("RemoveAds"));
            Click("MoreGames");
            Click("MoreGamesYes");
            Assert.False(Shown("MoreGamesPanel"));
            Click("RateUs");
        }
        finally { Console.SetOut(console); }
        string log = output.ToString();
        // Purchases without payment log "not paid"; More Games and Rate Us open store pages, with
        // Rate Us using this app's identifier.
        Assert.Contains("purchase cp_2: not paid", log);
        Assert.Contains("purchase remove_ads: not paid", log);
        Assert.Contains("OpenURL https://play.google.com/store/apps/dev?id=", log);
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=" + Application.identifier, log);
    }

    [Fact]
    public void SavedXPLevelsThePlayerUpAndFillsTheBar()
    {
        Assert.Equal("LVL 1", Text("PlayerLevel"));
        // A fresh start has no cash saved. At level 2, 174 XP fills half the bar, and 348 XP
        // (twice 174) moves the player to level 3 with 100 cash.
        Assert.Equal(0, PlayerPrefs.GetInt(Constants.cashPref));
        PlayerPrefs.SetInt(Constants.levelPref, 2);
        PlayerPrefs.SetInt(Constants.xpPref, 174);
        Relaunch();
        Assert.Equal("LVL 2", Text("PlayerLevel"));
        Assert.Equal(0.5f, Get<UnityEngine.UI.Image>("XPBar").fillAmount);

        PlayerPrefs.SetInt(Constants.xpPref, 348);
        Relaunch();
        Assert.Equal("LVL 3", Text("PlayerLevel"));
        Assert.Equal("100", Text("Cash"));
    }

    [Fact]
    public void MenuCameraOrbitsAndADragTurnsTheCharacter()
    {
        // Within one second the camera moves more than 5 units yet stays 10 ± 1 from MenuCenter,
        // so it circles that point.
        Transform camera = Engine.Find("MenuCamera").transform;
        Vector3 before = camera.position;
        Engine.Wait(1);
        Assert.True(Vector3.Distance(before, camera.position) > 5);
        Assert.Equal(10, Vector3.Distance(camera.position, Engine.Find("MenuCenter").transform.position), 1);

        Transform model = Engine.Find("Characters").transform;
        // One idle frame's turn is measured first, and a drag of -300 must turn the model by more
        // than ten times that.
        float idle = model.eulerAngles.y;
        Engine.Frame();
        float idleStep = Turned(idle, model.eulerAngles.y);
        float start = model.eulerAngles.y;
        Engine.Drag(-300);
        Assert.True(Turned(start, model.eulerAngles.y) > 10 * idleStep);
    }

    /// <summary>
    /// Gives the smaller angle between two headings: adding 540, taking modulo 360 and subtracting
    /// 180 maps the difference into -180..180. For example, from 350 to 10 gives |(10 - 350 + 540)
    /// % 360 - 180| = 20.
    /// </summary>
    static float Turned(float from, float to) { return Math.Abs((to - from + 540) % 360 - 180); }

    [Fact]
    public void ControlRoomScreenTypesOneOfItsCommands()
    {
        // After 4 s, the second screen shows one of three commands in full.
        Engine.Wait(4);
        string typed = Engine.Find("ScreenText2").GetComponent<TextMesh>().text;
        Assert.Contains(typed, new[] { "scan sector 2", "track target", "lock doors" });
    }
}
