/*
 * Builds the mission scene for either mode in code: the player with its camera, the mission canvas
 * with its panels and popups, one inactive root per level, and the objects all levels share. Mode
 * 2 adds the showroom as level 1 and the city with its buildings. Objects come from the helpers in
 * the other half of Scenes (Obj, At, Label, Btn, Copy), and each script receives its parts by
 * having its fields set here. Trigger, Door, Showroom, Street and City are this half's own
 * helpers. Street gives the showroom's camera views and the city's buildings the same x positions.
 */
using System;
using System.Linq;
using CnControls;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

// GamePlay (mode 1, 15 night levels) and Gameplay2 (mode 2, 10 snow levels, level 1 the showroom).
// The player starts at the origin facing +z. Ahead: the item (z 20) and, in mode 2, the drop point
// (z 30) and the buildings (z 40). Right: the guard (x 30). Left: the doors. Behind: the traffic
// (z -10) and an owner (z -20). In mode 2 the police patrol at x -15.
public static partial class Scenes
{
    /// <summary>
    /// Mode 1 gets 15 levels and any other mode gets 10. The count sizes every per-level array
    /// below, so PlayerPos, both timer arrays, the XP rewards, the objectives and TotalLevelList
    /// all have one length.
    /// </summary>
    static void Gameplay(int mode)
    {
        // Runs first, so the SoundController and AdsManager exist before anything else in this
        // scene is built.
        Services();
        int count = mode == 1 ? 15 : 10;

        GameObject player = Obj("Player");
        player.tag = "Player";
        // The controller's centre is lifted one unit, the same height the Trigger boxes below use
        // for their centres.
        player.AddComponent<CharacterController>().center = new Vector3(0, 1, 0);
        movement walk = player.AddComponent<movement>();
        PickUps pickUps = player.AddComponent<PickUps>();
        // The camera is a child set one and a half units up, so it moves and turns with the
        // player; the raycast component added further down also sits on it.
        GameObject eyes = Obj("PlayerCamera", player);
        eyes.transform.localPosition = new Vector3(0, 1.5f, 0);
        eyes.tag = "MainCamera";
        eyes.AddComponent<Camera>();

        // The mission's canvas: objective, controls and the UIManager's panels.
        GameObject canvas = Obj("GameCanvas");
        // The UIManager and the LevelManager both point at this one canvas. The LevelManager also
        // gets the UIManager, the player and the objective panel built next.
        UIManager ui = canvas.AddComponent<UIManager>();
        ui.canvasObj = canvas;
        LevelManager levels = Obj("LevelManager").AddComponent<LevelManager>();
        levels.uiManager = ui;
        levels.mainCanvas = canvas;
        levels.Player = player;
        levels.ObjectivePanel = Obj("ObjectivePanel", canvas);
        levels.LevelObjtxt = Label("Objective", levels.ObjectivePanel);
        // The OK button starts hidden and calls levels.Done when pressed.
        levels.okbutton = Btn("OK", levels.ObjectivePanel, levels.Done, false).gameObject;
        // One object is stored in three places: the local controls, LevelManager's GamePlayPanel
        // and UIManager's gameplayControls. It starts inactive, so the timer, joystick and buttons
        // under it start hidden with it.
        GameObject controls = levels.GamePlayPanel = ui.gameplayControls = Obj("GamePlayPanel", canvas, false);
        levels.timerText = Label("Timer", controls);
        Obj("Joystick", controls).AddComponent<SimpleJoystick>();
        Btn("Pause", controls, ui.GamePause);
        // Boost gets no click handler; its press and release go to the walk component's two speed
        // methods instead.
        Button boost = Btn("Boost", controls, null);
        boost.onDown.AddListener(walk.PlayerSpeedButtonDown);
        boost.onUp.AddListener(walk.PlayerSpeedButtonUp);
        // PickUp and BuyBuilding start inactive and are held by the components whose handlers they
        // call.
        pickUps.pickUpButton = Btn("PickUp", controls, pickUps.PickUpButton, false).gameObject;
        ui.buyBuildingButton = Btn("BuyBuilding", controls, ui.BuyBuildingButton, false).gameObject;

        ui.pause = Obj("PausePanel", canvas, false);
        BaseUI pause = ui.pause.AddComponent<BaseUI>();
        Btn("Resume", ui.pause, pause.Resume);
        Btn("Restart", ui.pause, ui.Restart);
        Btn("Home", ui.pause, ui.Home);
        ui.gameOver = Obj("GameOverPanel", canvas, false);
        GameOverUI gameOver = ui.gameOver.AddComponent<GameOverUI>();
        Label("GameOverTitle", ui.gameOver, "Mission failed");
        Btn("Replay", ui.gameOver, gameOver.Replay);
        Btn("Home", ui.gameOver, gameOver.Home);
        ui.levelComplete = Obj("LevelCompletePanel", canvas, false);
        LevelCompleteUI complete = ui.levelComplete.AddComponent<LevelCompleteUI>();
        Label("LevelCompleteTitle", ui.levelComplete, "Mission complete");
        complete.levelBonus_lbl = Label("LevelBonus", ui.levelComplete);
        complete.starCollectBonus_lbl = Label("StarBonus", ui.levelComplete);
        complete.ringBonus_lbl = Label("RingBonus", ui.levelComplete);
        complete.totalBonus_lbl = Label("TotalBonus", ui.levelComplete);
        // Three inactive labels, Star1 to Star3, each showing an asterisk, collected in that order
        // into the panel's _Stars array.
        complete._Stars = Enumerable.Range(1, 3).Select(i => Label("Star" + i, ui.levelComplete, "*", false).gameObject).ToArray();
        Btn("Next", ui.levelComplete, complete.NextPressed);
        ui.guidePopup = Obj("GuidePopup", canvas, false);
        Label("Guide", ui.guidePopup, "Take the item to the drop point at your building.");
        // GuideOK only hides its own popup and calls no script.
        Btn("GuideOK", ui.guidePopup, () => ui.guidePopup.SetActive(false));
        ui.incompleteTaskPopup = Obj("TaskPrompt", canvas, false);
        ui.incompleteTaskText = Label("TaskText", ui.incompleteTaskPopup);
        Btn("PromptOK", ui.incompleteTaskPopup, ui.ClosePrompt);
        GameObject board = Obj("Billboards");
        // Five billboard labels under a root object of their own, not under the canvas.
        ui.buildingBillboardTexts = Enumerable.Range(1, 5).Select(i => Label("Billboard" + i, board)).ToArray();

        // The in-game buy screen for the building the player stands at.
        GameObject buy = Obj("BuildingPanel", canvas, false);
        // The buy panel is kept locally as well as in the UIManager's buildingsUI because City
        // fills its buildingEntrances later.
        InGameBuildingUI buildingUI = ui.buildingsUI = buy.AddComponent<InGameBuildingUI>();
        buildingUI.cashText = Label("BuildingCash", buy);
        buildingUI.priceParent = Obj("Price", buy);
        buildingUI.priceText = Label("BuildingPrice", buildingUI.priceParent);
        buildingUI.buyButtton = Btn("Buy", buy, buildingUI.BuyBuilding).gameObject;
        buildingUI.lowCash = Obj("LowCash", buy, false);
        Label("LowCashMessage", buildingUI.lowCash, "Not enough cash");
        Btn("LowCashOK", buildingUI.lowCash, () => buildingUI.lowCash.SetActive(false));
        buildingUI.buildingBought = Obj("Bought", buy, false);
        Label("BoughtMessage", buildingUI.buildingBought, "Building bought!");
        Btn("Continue", buildingUI.buildingBought, buildingUI.ContinueButton);
        Btn("BuildingBack", buy, buildingUI.BackButton);

        // A help popup and a give-up popup whose back button ends the mission.
        GameObject help = Engine.Prefab(Obj("HelpPopUp"));
        PopUp popUp = help.AddComponent<PopUp>();
        popUp.title_txt = Label("HelpTitle", help);
        popUp.msg_txt = Label("HelpMessage", help);
        popUp.btn_txt = Label("HelpButtonText", help, "Close");
        Btn("HelpClose", help, popUp.BackBtn);
        Btn("Help", controls, () => Copy(help, canvas).GetComponent<PopUp>().InitPopUp("Help", "Keep out of sight and watch the clock.", "Close", ""));
        GameObject giveUp = Engine.Prefab(Obj("GiveUpPopUp"));
        GenericPopUp_ generic = giveUp.AddComponent<GenericPopUp_>();
        generic.title = Label("GiveUpTitle", giveUp);
        generic.msg = Label("GiveUpMessage", giveUp);
        generic.btnText = Label("GiveUpButtonText", giveUp);
        generic.backBtn = Btn("GiveUpBack", giveUp, generic.BackButtonCLicked).gameObject;
        // GiveUp sits on the pause panel. It hides the pause panel first, then copies the give-up
        // template under the canvas with its texts.
        Btn("GiveUp", ui.pause, () => { ui.pause.SetActive(false); Copy(giveUp, canvas).GetComponent<GenericPopUp_>().InitPopUp("Give up?", "The mission will fail.", "Back"); });

        // The levels: each with the item (but the showroom) and a patrolling guard.
        GameObject start = Obj("PlayerStart");
        // Every level starts at the same PlayerStart object, because Repeat stores one reference
        // count times, so moving it moves the start of all levels.
        levels.PlayerPos = Enumerable.Repeat(start, count).ToArray();
        levels.TotalLevelList = new GameObject[count];
        // Level i, counted from 0, gets 60 + 10 i seconds: level 1 has 60, level 10 has 150 and
        // level 15 has 200.
        levels.Timer1 = Enumerable.Range(0, count).Select(i => 60f + 10 * i).ToArray();
        // Timer2 is the same array object as Timer1, not a copy, so a change through either field
        // shows in both.
        levels.Timer2 = levels.Timer1;
        // XP rewards rise by 10 from 50: level 1 gives 50, level 10 gives 140 and level 15 gives
        // 190.
        levels.levelXpReward = Enumerable.Range(0, count).Select(i => 50 + 10 * i).ToArray();
        // Objectives are numbered from 1. In mode 2, level 1 is the showroom and gets the building
        // objective instead of a steal objective.
        levels.LevelObj = Enumerable.Range(1, count).Select(i => mode == 1
            ? "Night " + i + ": get past the guard and destroy the item."
            : i == 1 ? "Buy a building for your loot." : "Snow " + i + ": steal the item and drop it at your building.").ToArray();
        for (int i = 0; i < count; i++)
        {
            // Each level root has no parent and starts inactive.
            GameObject level = levels.TotalLevelList[i] = Obj("Level" + (i + 1), null, false);
            // Mode 2's first level gets the showroom and no item. Every other level gets an item
            // at z 20 whose 2 by 2 trigger is tagged PickUp.
            if (mode == 2 && i == 0) Showroom(level);
            else Trigger(At(Obj("Item", level), 0, 20), 2, 2).gameObject.tag = "PickUp";
            // Each level has its own guard at x 30. It patrols between its start point and a point
            // 12 further along z, and its target is the player's transform.
            GameObject guard = At(Obj("Guard", level), 30, 0);
            guard.AddComponent<NavMeshAgent>();
            guard.AddComponent<Animator>();
            EnemyController enemy = guard.AddComponent<EnemyController>();
            enemy.Target = player.transform;
            enemy.PetrollingPoints = new[] { At(Obj("GuardPoint1", level), 30, 0).transform, At(Obj("GuardPoint2", level), 30, 12).transform };
        }
        // The city is built once for all mode 2 levels and sits under no level root, so it does
        // not depend on which level root is active.
        if (mode == 2) City(ui, buildingUI, player);

        // Shared by the levels: the doors, the traffic, an owner and the ambient characters.
        GameObject doors = Obj("Doors");
        // Each door takes the next slot in the row and receives a leaf Animator; the lambda picks
        // which field of the door script holds it.
        Door<Door4InScript>(doors, "Door4In", (d, a) => d.anim = a);
        Door<Door4OutScript>(doors, "Door4Out", (d, a) => d.anim = a);
        Door<Door5In>(doors, "Door5In", (d, a) => d.anim = a);
        Door<Door5Out>(doors, "Door5Out", (d, a) => d.anim = a);
        Door<Door6LeftSideIn>(doors, "Door6LeftIn", (d, a) => { });
        Door<Door6LeftSideOut>(doors, "Door6LeftOut", (d, a) => d.anim = a);
        Door<Door6RightSideIn>(doors, "Door6RightIn", (d, a) => d.anim = a);
        Door<Door6RightSideOut>(doors, "Door6RightOut", (d, a) => d.anim = a);
        Door<Door7LeftIn>(doors, "Door7LeftIn", (d, a) => d.anim = a);
        Door<Door7LeftOut>(doors, "Door7LeftOut", (d, a) => d.anim = a);
        Door<Door7RightIn>(doors, "Door7RightIn", (d, a) => d.anim = a);
        Door<Door7RightOut>(doors, "Door7RightOut", (d, a) => d.anim = a);
        Door<DoorOpen2>(doors, "DoorOpen2", (d, a) => d.anim = a);
        Door<DoorOpenFromIn2>(doors, "DoorOpenFromIn2", (d, a) => d.anim = a);
        // The double door gets two leaves: the first from Door, and a second, Leaf2, made here
        // under the same door.
        Door<DoorsScript>(doors, "DoubleDoor", (d, a) => { d.Anim1 = a; d.Anim2 = Obj("Leaf2", d.gameObject).AddComponent<Animator>(); });
        // The fifteen doors use x -7 to -49, and the gate at x -52 takes the slot the row would
        // give a sixteenth child. Unlike the door triggers, its collider is made solid and tagged
        // Door.
        BoxCollider gate = Trigger(At(Obj("Gate", doors), -52, 5), 2, 1);
        gate.isTrigger = false;
        gate.tag = "Door";
        // The raycast component sits on the player's camera and is given the gate's two halves as
        // Anim11 and Anim22.
        raycast ray = eyes.AddComponent<raycast>();
        ray.Anim11 = Obj("GateLeft", gate.gameObject).AddComponent<Animator>();
        ray.Anim22 = Obj("GateRight", gate.gameObject).AddComponent<Animator>();

        GameObject car = At(Obj("Car"), -20, -10);
        // The car's box is 4 wide and 3 deep with its centre moved 2 along x, so at the car's
        // start it covers x -20 to -16.
        Trigger(car, 4, 3).center = new Vector3(2, 1, 0);
        // The car runs between x -20 and x 20 on z -10, and its first waypoint is where it starts.
        car.AddComponent<iMove>().waypoints = new[] { At(Obj("Road1"), -20, -10).transform, At(Obj("Road2"), 20, -10).transform };
        car.AddComponent<TrafficController>();
        CarColorChange colour = car.AddComponent<CarColorChange>();
        // Three materials, car1 to car3, go to the colour changer; the body itself starts with a
        // material named car.
        colour.CarColorList = Materials("car", 3);
        colour.bodyMesh = Renderer("CarBody", car, new Material("car"));
        colour.tweenRotaionList = Enumerable.Range(1, 4).Select(i => Obj("Wheel" + i, car).AddComponent<TweenRotation>()).ToArray();
        colour.DisableTime = 5;

        GameObject owner = At(Obj("Owner"), -20, -20);
        owner.tag = "Owner";
        // The owner's box collider stays solid and is lifted one unit; only its centre is set.
        owner.AddComponent<BoxCollider>().center = new Vector3(0, 1, 0);
        hoMove path = owner.AddComponent<hoMove>();
        path.waypoints = new[] { At(Obj("Walk1"), -20, -20).transform, At(Obj("Walk2"), 20, -20).transform };
        path.speed = 2;
        // OwnerStop stands at x 0 on the owner's walk from x -20 to 20 along z -20, so the owner
        // passes through its trigger.
        Trigger(At(Obj("OwnerStop"), 0, -20), 2, 2).gameObject.AddComponent<TriggerScript>();

        // The ambient characters get no position and stand at the origin; each gets its Animator
        // before its script.
        Obj("Agent").AddComponent<Animator>().gameObject.AddComponent<Agents>().isRandomize = true;
        Obj("CasinoEnemy").AddComponent<Animator>().gameObject.AddComponent<CasinoEnemy>().EnemyID = 3;
        Obj("Dancer").AddComponent<Animator>().gameObject.AddComponent<Dancers>().isRandomize = true;
        Obj("LoopDancer").AddComponent<Animator>().gameObject.AddComponent<Dancers>().isLoopDance = true;
        GameObject civilian = Obj("Civilian");
        civilian.AddComponent<Animator>();
        CharacterBehaviour behaviour = civilian.AddComponent<CharacterBehaviour>();
        behaviour.Initial_Activity = CharacterBehaviour.InitialActivity.Walking;
        behaviour.OnAlert_Activity = CharacterBehaviour.OnAlertActivity.Alert_Run_Away;
        behaviour.OA_standDelay = 1;
        Obj("Effect").AddComponent<DeactivateObject>();
        GameObject route = Obj("Route");
        // Route gets three children, Pointer1 to Pointer3, listed in that order in its Level
        // component's PointerList.
        route.AddComponent<Level>().PointerList = Enumerable.Range(1, 3).Select(i => Obj("Pointer" + i, route)).ToArray();
    }

    /// <summary>
    /// Adds a box trigger standing on the ground. With height 2 and its centre at y 1 it spans y 0
    /// to 2, with width along x and depth along z. Callers change isTrigger or the centre
    /// afterwards where they need to.
    /// </summary>
    static BoxCollider Trigger(GameObject go, float width, float depth)
    {
        BoxCollider box = go.AddComponent<BoxCollider>();
        box.isTrigger = true;
        box.center = new Vector3(0, 1, 0);
        box.size = new Vector3(width, 2, depth);
        return box;
    }

    // Doors stand in a row to the player's left, 3 apart, each a trigger with its animated leaf.
    static void Door<T>(GameObject doors, string name, Action<T, Animator> leaf) where T : MonoBehaviour, new()
    {
        // Obj parents the door before its position is worked out, so childCount already counts it:
        // the first door gets -4 - 3 = -7, the second -10, the fifteenth -49.
        GameObject door = At(Obj(name, doors), -4 - 3 * doors.transform.childCount, 0);
        Trigger(door, 1, 3);
        // The door script and the leaf Animator both exist before leaf is called, so the lambda
        // only has to store the Animator.
        leaf(door.AddComponent<T>(), Obj("Leaf", door).AddComponent<Animator>());
    }

    // Snow level 1: the building showroom, with its own screen while the mission's canvas is hidden.
    static void Showroom(GameObject level)
    {
        GameObject room = Obj("Showroom", level);
        BuildingLevelHandler showroom = room.AddComponent<BuildingLevelHandler>();
        showroom.Camera = Obj("ShowroomCamera", room).transform;
        // View i stands at Street(i) on z 30, ten units in front of building i at z 40; for
        // example View4, with i = 3, is at x 20.
        showroom.Cam_pos = Enumerable.Range(0, 5).Select(i => At(Obj("View" + (i + 1), room), Street(i), 30).transform).ToArray();
        // Five locks, one for each building, in the same order as the views.
        showroom.locks = Enumerable.Range(1, 5).Select(i => Obj("Lock" + i, room)).ToArray();
        showroom.cashText = Label("ShowroomCash", room);
        showroom.objective = Label("ShowroomObjective", room, "Pick a building and buy it.").gameObject;
        // The showroom's own UI object, whose buttons call the handler's Left, Right, BuyBuilding
        // and OnPause.
        showroom.levelUI = Obj("ShowroomUI", room);
        Btn("Left", showroom.levelUI, showroom.Left);
        Btn("Right", showroom.levelUI, showroom.Right);
        showroom.buyButton = Btn("Buy", showroom.levelUI, showroom.BuyBuilding).gameObject;
        Btn("Pause", showroom.levelUI, showroom.OnPause);
        // The pause panel and the low-cash message start hidden.
        showroom.pausePanel = Obj("ShowroomPause", room, false);
        Btn("Resume", showroom.pausePanel, showroom.Resume);
        Btn("Home", showroom.pausePanel, showroom.Home);
        showroom.lowCash = Obj("LowCash", room, false);
        Label("LowCashMessage", showroom.lowCash, "Not enough cash");
        Btn("LowCashOK", showroom.lowCash, () => showroom.lowCash.SetActive(false));
    }

    // Building i stands at x 0, 10, -10, 20, -20 on the street at z 40: the cheapest straight ahead.
    static float Street(int i) { return (i % 2 == 0 ? -5 : 5) * (i + i % 2); }

    // Snow levels: five buildings with their stolen items and doors, the drop point and the police.
    static void City(UIManager ui, InGameBuildingUI buildingUI, GameObject player)
    {
        GameObject city = Obj("City");
        buildingUI.buildingEntrances = new GameObject[5];
        // The handlers are also kept in this local array so the drop point below can point at the
        // first one.
        BuildingHandler[] buildings = new BuildingHandler[5];
        for (int i = 0; i < 5; i++)
        {
            // Building i sits at Street(i) on z 40, with a 4 by 4 trigger and a map marker.
            GameObject building = At(Obj("Building" + (i + 1), city), Street(i), 40);
            Trigger(building, 4, 4);
            building.AddComponent<MapMarker>();
            BuildingHandler handler = buildings[i] = building.AddComponent<BuildingHandler>();
            // The index matches the building's slot in buildingEntrances and the order of the
            // showroom's views and locks.
            handler.index = i;
            handler.doorAnim = Obj("BuildingDoor", building).AddComponent<Animator>();
            // The door Animator starts disabled.
            handler.doorAnim.enabled = false;
            // Nine loot objects, Loot1 to Loot9, each showing its own name through a TextMesh.
            handler.stolenThings = Enumerable.Range(1, 9).Select(n => Obj("Loot" + n, building)).ToArray();
            foreach (GameObject loot in handler.stolenThings) loot.AddComponent<TextMesh>().text = loot.name;
            // Each building's entrance starts inactive and shows Entrance open when turned on; its
            // slot in buildingEntrances equals the building's index.
            buildingUI.buildingEntrances[i] = Obj("Entrance", building, false);
            buildingUI.buildingEntrances[i].AddComponent<TextMesh>().text = "Entrance open";
        }
        // The drop point at z 30 is tied to building 0, the one at x 0 straight ahead of it.
        Trigger(At(Obj("DropPoint", city), 0, 30), 2, 2).gameObject.AddComponent<DropPointHandler>().building = buildings[0];

        // The police start at (-15, 20), patrol to (-15, 30) and, like the guards, target the
        // player's transform.
        GameObject police = At(Obj("Police", city), -15, 20);
        police.AddComponent<NavMeshAgent>();
        police.AddComponent<Animator>();
        PolicemanController policeman = police.AddComponent<PolicemanController>();
        policeman.Target = player.transform;
        policeman.PetrollingPoints = new[] { At(Obj("PolicePoint1", city), -15, 20).transform, At(Obj("PolicePoint2", city), -15, 30).transform };
        // The radar is a child with no position of its own, so it sits at the police's origin and
        // moves with them; its trigger is 20 wide and 30 deep.
        Trigger(Obj("Radar", police), 20, 30).gameObject.AddComponent<PoliceRadarHandler>();
    }
}
