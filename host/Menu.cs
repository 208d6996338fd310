/*
 * Registers the four scenes and builds the splash and main menu, along with small helpers that the
 * gameplay half of Scenes also uses. Obj creates and parents every object. Label, Btn, Fill and
 * Renderer build on Obj by adding their components, while At and Copy place or clone an object
 * afterwards. MainMenu lays out its panels under one canvas and sets the scripts' fields. It wires
 * each button to a handler, or to a lambda that also shows or hides a panel. Hidden panels are
 * made inactive when created, and popups that open more than once are kept as templates and
 * copied.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// The scenes, built in code in their plainest working form: the objects and fields the scripts
// need, buttons wired to their handlers as the inspector would, blank placeholders for art and sound.
public static partial class Scenes
{
    /// <summary>
    /// Maps scene names to builders. The two mission scenes share Gameplay and differ only in the
    /// mode passed in: 1 for GamePlay and 2 for Gameplay2.
    /// </summary>
    public static void Register()
    {
        Engine.AddScene("Splash", Splash);
        Engine.AddScene("MainMenu", MainMenu);
        Engine.AddScene("GamePlay", () => Gameplay(1));
        Engine.AddScene("Gameplay2", () => Gameplay(2));
    }

    /// <summary>
    /// The object is parented with worldPositionStays false, so it keeps its default local position
    /// and sits at its parent's origin. SetActive runs last, so an inactive object is still created
    /// and parented. Without a parent it stays at the scene root.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform, false);
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Sets the world position on the ground plane, y 0. It works on an object Obj has already
    /// parented, so the position set here is final. It returns the same object so calls can be
    /// chained.
    /// </summary>
    static GameObject At(GameObject go, float x, float z)
    {
        go.transform.position = new Vector3(x, 0, z);
        return go;
    }

    /// <summary>
    /// Creates a named child with a Text component; the text defaults to empty and the object to
    /// active.
    /// </summary>
    static Text Label(string name, GameObject parent, string text = "", bool active = true)
    {
        Text label = Obj(name, parent, active).AddComponent<Text>();
        label.text = text;
        return label;
    }

    /// <summary>
    /// Adds an Image before the Button. A null onClick adds no listener; callers use that when they
    /// attach a listener with an argument, or use onDown and onUp instead.
    /// </summary>
    static Button Btn(string name, GameObject parent, Action onClick, bool active = true)
    {
        GameObject go = Obj(name, parent, active);
        go.AddComponent<Image>();
        Button button = go.AddComponent<Button>();
        if (onClick != null) button.onClick.AddListener(onClick);
        return button;
    }

    /// <summary>
    /// A filled image that starts empty, at fillAmount 0; it serves as the XP bar and the loading
    /// bar.
    /// </summary>
    static Image Fill(string name, GameObject parent)
    {
        Image image = Obj(name, parent).AddComponent<Image>();
        image.type = Image.Type.Filled;
        image.fillAmount = 0;
        return image;
    }

    /// <summary>
    /// The renderer's shared materials are set to a one-element array holding the given material.
    /// </summary>
    static MeshRenderer Renderer(string name, GameObject parent, Material material)
    {
        MeshRenderer renderer = Obj(name, parent).AddComponent<MeshRenderer>();
        renderer.sharedMaterials = new[] { material };
        return renderer;
    }

    /// <summary>
    /// Clones a template and parents the clone without keeping its world position, so it takes its
    /// place relative to the parent.
    /// </summary>
    static GameObject Copy(GameObject prefab, GameObject parent)
    {
        GameObject copy = UnityEngine.Object.Instantiate(prefab);
        copy.transform.SetParent(parent.transform, false);
        return copy;
    }

    static AudioClip Clip(string name) { return new AudioClip(name); }

    static Material[] Materials(string name, int count)
    {
        // Numbers run from 1, and each material is paired with a texture of the same name:
        // Materials("car", 3) gives car1, car2 and car3.
        return Enumerable.Range(1, count).Select(i => new Material(name + i, new Texture(name + i))).ToArray();
    }

    // Every scene the game can be started in holds the persistent sound and ads objects.
    static void Services()
    {
        // Each clip is created from its name; objective_Sound holds fifteen clips, objective_1 to
        // objective_15.
        GameObject sound = Obj("SoundController");
        sound.AddComponent<AudioSource>();
        SoundController sc = sound.AddComponent<SoundController>();
        sc.menu_music_clip = Clip("menu_music");
        sc.ingame_music_clip = Clip("ingame_music");
        sc.btn_sound_clip = Clip("button");
        sc.level_complete = Clip("level_complete");
        sc.game_over = Clip("game_over");
        sc.alert_Sound = Clip("alert");
        sc.Type_Writer_Sound = Clip("typewriter");
        sc.door_Open_Sound = Clip("door_open");
        sc.door_Close_Sound = Clip("door_close");
        sc.player_Hit_Sound = Clip("player_hit");
        sc.pickUp_Sound = Clip("pick_up");
        sc.handsup_Sound = Clip("hands_up");
        sc.horn = Clip("horn");
        sc.objective_Sound = Enumerable.Range(1, 15).Select(i => Clip("objective_" + i)).ToArray();
        Obj("AdsManager").AddComponent<AdsManager>();
    }

    static void Splash()
    {
        // The title and the tap button are both listed in hideObj, and tapping calls SceneChange;
        // the loading label starts empty.
        Services();
        GameObject canvas = Obj("SplashCanvas");
        SplashUI splash = canvas.AddComponent<SplashUI>();
        Text title = Label("Title", canvas, "Stealth Missions");
        Button tap = Btn("Tap", canvas, splash.SceneChange);
        splash.hideObj = new[] { title.gameObject, tap.gameObject };
        splash.Loading_txt = Label("Loading", canvas);
    }

    /// <summary>
    /// The price labels and pack buttons are sized from the Store's PriceVales right after
    /// AddComponent, so they follow whatever that array holds then; an empty array gives neither.
    /// Pack n's click passes the id cp_n, and its label shows the price after a dollar sign: a
    /// value of 5 at index 0 makes Price1 show $5.
    /// </summary>
    static Store StoreUI(string name, GameObject parent, bool active)
    {
        GameObject go = Obj(name, parent, active);
        Store store = go.AddComponent<Store>();
        store.tweenPos = go.AddComponent<TweenPosition>();
        store.prices = new Text[store.PriceVales.Length];
        for (int i = 0; i < store.prices.Length; i++)
        {
            store.prices[i] = Label("Price" + (i + 1), go, "$" + store.PriceVales[i]);
            Btn("Pack" + (i + 1), go, null).onClick.AddListener(store.CurrencyPack, "cp_" + (i + 1));
        }
        return store;
    }

    static void MainMenu()
    {
        Services();
        GameObject center = Obj("MenuCenter");
        // The menu camera starts at z -10 and orbits the centre at the origin with radius 10, the
        // same distance it starts at.
        GameObject camera = At(Obj("MenuCamera"), 0, -10);
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        CamRotation orbit = camera.AddComponent<CamRotation>();
        orbit.center = center.transform;
        orbit.radius = 10;

        // The player level is built first, so its Start pays a level-up before the cash is shown.
        GameObject canvas = Obj("MenuCanvas");
        GameObject main = Obj("Main", canvas);
        GameObject xp = Obj("XP", main);
        XPLevelHandler xpLevel = xp.AddComponent<XPLevelHandler>();
        xpLevel.levelText = Label("PlayerLevel", xp);
        xpLevel.xpText = Fill("XPBar", xp);
        UIController ui = canvas.AddComponent<UIController>();
        ui.Main = main;
        ui.Screen_Title = Label("Title", canvas, "Menu");
        ui.totalCash = Label("Cash", canvas);
        ui.totalScore = Label("Score", canvas);
        // Back starts hidden.
        ui.backbtn = Btn("Back", canvas, ui.Back, false).gameObject;
        ui.Mission = Obj("MissionPanel", canvas, false);
        ui.Level = Obj("LevelPanel", canvas, false);
        GameObject characters = Obj("CharacterPanel", canvas, false);
        // The character and loading panels are created early and hidden, because the level screen,
        // the character screen and the vehicle shop all refer to them.
        GameObject loading = Obj("LoadingPanel", canvas, false);

        // Mission (mode) and level selection.
        Btn("NightMissions", ui.Mission, () => ui.PressedMissionMode(1));
        // The mode buttons pass 1 for night and 2 for snow, the same numbers Register gives
        // Gameplay for the two mission scenes.
        Btn("SnowMissions", ui.Mission, () => ui.PressedMissionMode(2));
        LevelSelection levels = ui.Level.AddComponent<LevelSelection>();
        levels.completedSprite = new Sprite("completed");
        levels.genericSprite = new Sprite("level");
        levels.nightMissions = Obj("NightLevels", ui.Level);
        levels.snowMissions = Obj("SnowLevels", ui.Level);
        // missions[0] holds the 15 night level buttons and missions[1] the 10 snow ones, matching
        // the level counts Gameplay builds for modes 1 and 2.
        levels.missions = new[] { LevelButtons(levels, levels.nightMissions, 15), LevelButtons(levels, levels.snowMissions, 10) };
        levels.playBtn = Btn("PlayLevel", ui.Level, levels.PlayBtnClicked, false).gameObject;
        // The level screen holds the character panel as its blockySelectionScreen.
        levels.blockySelectionScreen = characters;

        // Character selection: ten characters, their stats and camera positions.
        float[] speed = { 2.5f, 3.5f, 4.5f, 4.5f, 4.5f, 4.5f, 4.5f, 4.5f, 4.5f, 4.5f };
        // speed and boost are indexed by character and used only as text: character 1 shows speed
        // 2.5 and boost 5, character 10 shows speed 4.5 and boost 17.
        float[] boost = { 5, 7, 10, 12, 13, 14, 15, 16, 16.5f, 17 };
        blockySelection blocky = characters.AddComponent<blockySelection>();
        GameObject models = At(Obj("Characters"), 0, 20);
        models.AddComponent<CharacterRotation>();
        blocky.Players = new GameObject[10];
        blocky.Stats = new GameObject[10];
        blocky.Cam_pos = new Transform[10];
        for (int i = 0; i < 10; i++)
        {
            // Character i stands at x 3i, z 20, and its view point sits at the same x five units
            // nearer, at z 15. The Stats labels, one per character, start hidden.
            blocky.Players[i] = At(Obj("Character" + (i + 1), models), i * 3, 20);
            blocky.Stats[i] = Label("Stats", characters, "Character " + (i + 1) + ": speed " + speed[i] + ", boost " + boost[i], false).gameObject;
            blocky.Cam_pos[i] = At(Obj("CharacterView" + (i + 1)), i * 3, 15).transform;
        }
        blocky.Camera = Obj("CharacterCamera").transform;
        blocky.Lock = Label("Lock", characters, "Locked").gameObject;
        // The Buy button is a child of the Lock label, so it shows and hides with it.
        Btn("Buy", blocky.Lock, blocky.Buy_blocky);
        blocky.UnlockAll_btn = Btn("UnlockAll", characters, blocky.UnlockAll).gameObject;
        Btn("Left", characters, blocky.Left);
        Btn("Right", characters, blocky.Right);
        blocky.Continue = Btn("Continue", characters, blocky.Continue_Btn);
        Btn("CharacterBack", characters, blocky.Back);
        // blockySelection holds both the loading panel and its own character panel.
        blocky.Loading = loading;
        blocky.blockySelectionParent = characters;

        // Loading: the bar fills, then Continue loads the mode's scene.
        Loading_ load = loading.AddComponent<Loading_>();
        // The progress fill starts at zero and Continue starts hidden.
        load.levelNo = Label("LevelNo", loading);
        load.ProgressBarPanel = Obj("ProgressBar", loading);
        load.ProgressBarSlider = Fill("Progress", load.ProgressBarPanel);
        load.continueBtn = Btn("Continue", loading, load.ContinueBtnClicked, false).gameObject;

        // Options, with the control choice.
        GameObject options = Obj("OptionsPanel", canvas, false);
        OptionsUIController option = options.AddComponent<OptionsUIController>();
        option.btnOn_Img = new Sprite("on");
        option.btnOff_Img = new Sprite("off");
        option.checkboxOn = new Sprite("checked");
        option.checkboxOff = new Sprite("unchecked");
        // Each option button's Image is kept, so the script can swap the on, off, checked and
        // unchecked sprites on it.
        option.music_Img = Btn("Music", options, option.MusicClicked).GetComponent<Image>();
        option.sound_Img = Btn("Sound", options, option.SoundClicked).GetComponent<Image>();
        // Tilt and Buttons pass their names as strings, and the controls panel's two selection
        // buttons pass the same strings to VehicleSettings.
        option.tilt_Img = Btn("Tilt", options, () => option.CheckBoxClicked("tilt")).GetComponent<Image>();
        option.button_Img = Btn("Buttons", options, () => option.CheckBoxClicked("buttons")).GetComponent<Image>();
        GameObject controls = Obj("ControlsPanel", options, false);
        VehicleSettings vehicleSettings = controls.AddComponent<VehicleSettings>();
        Btn("SelectTilt", controls, () => vehicleSettings.ControlSelection("tilt"));
        Btn("SelectButtons", controls, () => vehicleSettings.ControlSelection("buttons"));
        Btn("Controls", options, () => controls.SetActive(true));
        // Back calls BackPressed before hiding the options panel.
        Btn("OptionsBack", options, () => { option.BackPressed(); options.SetActive(false); });

        // Quit dialog.
        GameObject quit = Obj("QuitPanel", canvas, false);
        QuitUIController quitUI = quit.AddComponent<QuitUIController>();
        Label("QuitMessage", quit, "Do you want to quit?");
        Btn("Yes", quit, quitUI.YesPressed);
        Btn("No", quit, () => { quitUI.NoPressed(); quit.SetActive(false); });
        // Exit calls the controller first and then shows the quit panel; No hides it again after
        // NoPressed.
        ui.exitbtn = Btn("Exit", canvas, () => { ui.ExitBtnClicked(); quit.SetActive(true); }).gameObject;

        // Daily bonus: seven days, each with its amount, claim button, picture and collected mark.
        GameObject daily = Obj("DailyBonusPanel", canvas, false);
        DailyBonusUiController dailyUI = daily.AddComponent<DailyBonusUiController>();
        // Days 3 and 6 have 0 as their amount, and their labels show New character instead of an
        // empty text.
        dailyUI.RewardAmount = new List<int> { 100, 200, 0, 300, 400, 0, 500 };
        dailyUI.RewardImages = new List<GameObject>();
        // claims is in day order, so the button for day n calls RewardCollected_Dayn.
        Action[] claims = { dailyUI.RewardCollected_Day1, dailyUI.RewardCollected_Day2, dailyUI.RewardCollected_Day3,
            dailyUI.RewardCollected_Day4, dailyUI.RewardCollected_Day5, dailyUI.RewardCollected_Day6, dailyUI.RewardCollected_Day7 };
        for (int i = 0; i < 7; i++)
        {
            GameObject day = Obj("Day" + (i + 1), daily);
            Label("Amount", day, i == 2 || i == 5 ? "New character" : "");
            Btn("ClaimDay" + (i + 1), day, claims[i]);
            Obj("Picture", day);
            Label("Collected", day, "Collected", false);
            // RewardImages receives the whole day object, day 1 first.
            dailyUI.RewardImages.Add(day);
        }
        dailyUI.CoinsEffect = Engine.Prefab(Obj("CoinsEffect"));
        dailyUI.CoinSound = Clip("coins");
        Btn("CloseDailyBonus", daily, dailyUI.ClosePress);
        // DailyBonusCheck is active from the start and holds the hidden daily panel.
        Obj("DailyBonusCheck", canvas).AddComponent<CheckDailyBonuns>().DailyBonus = daily;

        // Free cash: a timer reward and its panels, a prefab copied on each open (it destroys itself on close).
        GameObject free = Engine.Prefab(Obj("FreeCash"));
        FreeCashPanel freeCash = free.AddComponent<FreeCashPanel>();
        string[] panels = { "MainPanel", "TimerRewardPanel_No_Timer", "TimerRewardPanel_timer_running", "VideoCashPanel", "TapjoyPanel" };
        // One PanelSystem per name, in the listed order, so Panels[0] is MainPanel; every panel
        // starts hidden.
        freeCash.Panels = panels.Select(p => new FreeCashPanel.PanelSystem { panel = Obj(p, free, false) }).ToArray();
        foreach (FreeCashPanel.PanelSystem panel in freeCash.Panels)
        {
            string panelName = panel.panel.name;
            panel.TitleMsg = Label("FreeCashTitle", panel.panel);
            // Every panel except MainPanel gets an OK button that closes it by its own name.
            if (panelName != "MainPanel") Btn("OK", panel.panel, null).onClick.AddListener(freeCash.ClosePanel, panelName);
        }
        GameObject freeMain = freeCash.Panels[0].panel;
        // The timer text and four buttons go on the main panel. WatchVideo and Offers open their
        // panels by name, and the close button closes MainPanel.
        freeCash.FreeCashTimeTxt = Label("FreeCashTime", freeMain);
        Btn("Collect", freeMain, freeCash.CollectTimerReward);
        Btn("WatchVideo", freeMain, null).onClick.AddListener(freeCash.OpenPanel, "VideoCashPanel");
        Btn("Offers", freeMain, null).onClick.AddListener(freeCash.OpenPanel, "TapjoyPanel");
        Btn("CloseFreeCash", freeMain, null).onClick.AddListener(freeCash.ClosePanel, "MainPanel");

        // Store popup (a prefab the menu instantiates) and more games.
        Store store = StoreUI("Store", null, true);
        Btn("StoreBack", store.gameObject, store.BackBtnClicked);
        ui.storeUI = Engine.Prefab(store.gameObject);
        ui.moreGames = Obj("MoreGamesPanel", canvas, false);
        Label("MoreGamesMessage", ui.moreGames, "See more games?");
        Btn("MoreGamesYes", ui.moreGames, ui.MoreGamesYes);
        Btn("MoreGamesNo", ui.moreGames, ui.MoreGamesNo);

        // Vehicle and paint shop.
        GameObject shop = Obj("VehicleShop", canvas, false);
        // mainCam is the menu camera. The Garage button turns it off and shows the shop, whose own
        // camera is tagged MainCamera and is active only while the shop is.
        VehicleSelection vehicles = shop.AddComponent<VehicleSelection>();
        vehicles.vehicleSelection_UI = shop;
        vehicles.loadingPanel = loading;
        vehicles.mainCam = camera;
        vehicles.vehicleMatList = Materials("colour", 5);
        vehicles.vehicleList = new GameObject[3];
        vehicles.vehicleBodyList = new GameObject[3];
        vehicles.StatsList = new GameObject[3];
        vehicles.vehicle_LowerLockList = new GameObject[3];
        // The sticker renderers wait in this local array until the Stickers component is given
        // them.
        MeshRenderer[] stickers = new MeshRenderer[3];
        GameObject garage = Obj("Garage", shop);
        GameObject garageCamera = Obj("GarageCamera", shop);
        garageCamera.tag = "MainCamera";
        garageCamera.AddComponent<Camera>();
        for (int i = 0; i < 3; i++)
        {
            vehicles.vehicleList[i] = Obj("Vehicle" + (i + 1), garage);
            // Each vehicle's body starts with a material named paint and its sticker with
            // no_sticker.
            vehicles.vehicleBodyList[i] = Renderer("Body", vehicles.vehicleList[i], new Material("paint")).gameObject;
            stickers[i] = Renderer("Sticker", vehicles.vehicleList[i], new Material("no_sticker"));
            vehicles.StatsList[i] = Label("VehicleStats", shop, "Vehicle " + (i + 1)).gameObject;
            vehicles.vehicle_LowerLockList[i] = Label("VehicleLock" + (i + 1), shop, "Locked").gameObject;
        }
        vehicles.vehicle_CenterLock = Label("VehicleLocked", shop, "Locked").gameObject;
        vehicles.buyBtn = Btn("BuyVehicle", shop, vehicles.Purchase).gameObject;
        vehicles.continueBtn = Btn("Continue", shop, vehicles.ContinueBtnClicked).gameObject;
        Btn("VehicleLeft", shop, () => vehicles.ArrowBtnClicked("Left"));
        Btn("VehicleRight", shop, () => vehicles.ArrowBtnClicked("Right"));
        Btn("VehicleBack", shop, vehicles.BackBtnClicked);
        vehicles.ColorList = new GameObject[5];
        vehicles.ColorBtnList = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            // The copy is needed because a for loop has one variable for all iterations, so
            // without it every lambda would read 5 when clicked, past the last colour.
            int colour = i;
            vehicles.ColorList[i] = Btn("Color" + (i + 1), shop, () => vehicles.ColorClicked(colour)).gameObject;
            vehicles.ColorBtnList[i] = Btn("BuyColor" + (i + 1), shop, () => vehicles.ColorBuyBtnClicked(colour)).gameObject;
        }
        Material_changer paint = shop.AddComponent<Material_changer>();
        // The bodies were made by Renderer, so each has the MeshRenderer read here, listed in
        // vehicle order.
        paint.MateriaList = vehicles.vehicleBodyList.Select(b => b.GetComponent<MeshRenderer>()).ToArray();
        paint.matList = Materials("paint", 3);
        Stickers sticker = shop.AddComponent<Stickers>();
        sticker.stickersList = stickers;
        sticker.matList = Materials("sticker", 3);
        for (int i = 0; i < 3; i++)
        {
            // The same per-iteration copy gives Paint1 and Sticker1 choice 0, up to choice 2 for
            // the third pair.
            int choice = i;
            Btn("Paint" + (i + 1), shop, () => paint.MaterialTexturesChange(choice));
            Btn("Sticker" + (i + 1), shop, () => sticker.StickersTexturesChange(choice));
        }
        GameObject popup = Obj("PurchasePopup", shop, false);
        PurchasingPopUp purchase = popup.AddComponent<PurchasingPopUp>();
        purchase.title = Label("PopupTitle", popup);
        purchase.msg = Label("PopupMessage", popup);
        purchase.yesBtn = Btn("BuyYes", popup, purchase.YesBtnClicked).gameObject;
        purchase.noBtn = Btn("BuyNo", popup, purchase.NoBtnClicked).gameObject;
        purchase.backBtn = Btn("BuyBack", popup, purchase.BackBtnClicked).gameObject;
        purchase.storeBtn = Btn("GoToStore", popup, purchase.StoreBtnClicked).gameObject;
        // A second, hidden Store inside the shop, which the purchase popup holds as storePop; its
        // back button calls Back_BtnClicked.
        Store shopStore = StoreUI("ShopStore", shop, false);
        Btn("ShopStoreBack", shopStore.gameObject, shopStore.Back_BtnClicked);
        purchase.storePop = shopStore.gameObject;
        vehicles.purchasingPopUp = popup;

        // The main screen: lucky-level bonus and the menu buttons.
        GameObject lucky = Obj("LuckyBonus", main);
        GameStatePanel state = lucky.AddComponent<GameStatePanel>();
        // The lucky levels are every third level up to 15, and the label starts at the first of
        // them, 3.
        state.luckyLevels = new[] { 3, 6, 9, 12, 15 };
        state.ref_BonusText = Label("BonusLevel", lucky, "On Level: 3");
        state.ref_Bonus_btn = Btn("Bonus", lucky, state.showRewardPOP);
        state.ref_congratsPanel = Obj("CongratsPanel", lucky, false);
        state.ref_bonusMsg = Label("BonusMessage", state.ref_congratsPanel);
        state.ref_inventory = Obj("BonusReward", state.ref_congratsPanel).AddComponent<Image>();
        state.ref_inventorySprites = new[] { new Sprite("gold_100"), new Sprite("gold_150"), new Sprite("gold_200"), new Sprite("gift") };
        Btn("CollectBonus", state.ref_congratsPanel, state.disableCongratsPanel);
        Btn("Play", main, ui.Play_Button);
        Btn("Settings", main, () => { ui.SettingBtnClicked(); options.SetActive(true); });
        Btn("DailyBonus", main, () => { ui.DailyBonusBtnClicked(); daily.SetActive(true); });
        // Each press copies the free-cash template under the canvas.
        Btn("FreeCashButton", main, () => Copy(free, canvas));
        Btn("Garage", main, () => { shop.SetActive(true); camera.SetActive(false); });
        Btn("Store", main, ui.StoreBtnClicked);
        ui.RemoveAds_btn = Btn("RemoveAds", main, ui.RemoveAds).gameObject;
        Btn("MoreGames", main, ui.MoreGameBtnClicked);
        Btn("RateUs", main, ui.RateUsBtnClicked);

        // The control room behind the menu: two screens that cycle and type their commands.
        GameObject room = At(Obj("ControlRoom"), 0, 40);
        ControlRoomMain control = room.AddComponent<ControlRoomMain>();
        GameObject roomCamera = Obj("ControlRoomCamera", room);
        roomCamera.AddComponent<Camera>();
        control.ControlRoomCameraT = roomCamera.transform;
        // The room camera gets two points of view, at x -2 and 2 on the room's z 40, and
        // duration_Cam is 4; MainMenuVie is the menu camera.
        control.PointsOfView = new[] { At(Obj("View1", room), -2, 40).transform, At(Obj("View2", room), 2, 40).transform };
        control.duration_Cam = 4;
        control.MainMenuVie = camera.GetComponent<Camera>();
        control.Screens = new LED_SET[2];
        // Screen n starts on screen_off and gets two materials, screenn_1 and screenn_2; screen 1
        // gets screen1_1 and screen1_2, and its first command names sector 1.
        for (int i = 0; i < 2; i++)
            control.Screens[i] = new LED_SET
            {
                MeshR = Renderer("Screen" + (i + 1), room, new Material("screen_off")),
                RandomMats = Materials("screen" + (i + 1) + "_", 2),
                TextM = Obj("ScreenText" + (i + 1), room).AddComponent<TextMesh>(),
                Comands = new[] { "scan sector " + (i + 1), "track target", "lock doors" },
            };
    }

    /// <summary>
    /// Builds count level buttons under the parent. level copies i + 1 on each iteration, so button
    /// 1 calls LevelsClick(1) rather than reading the loop variable's final value. Each button's
    /// tween starts disabled, and its Open label, Level n, starts hidden.
    /// </summary>
    static LevelSelection.Missions LevelButtons(LevelSelection levels, GameObject parent, int count)
    {
        var mission = new LevelSelection.Missions { levels = new GameObject[count] };
        for (int i = 0; i < count; i++)
        {
            int level = i + 1;
            Button button = Btn("Level" + level, parent, () => levels.LevelsClick(level));
            button.gameObject.AddComponent<TweenPosition>().enabled = false;
            Label("Open", button.gameObject, "Level " + level, false);
            mission.levels[i] = button.gameObject;
        }
        return mission;
    }
}
