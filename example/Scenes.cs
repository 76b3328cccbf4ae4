// The host's scenes: the plainest set of blank objects with which every script runs, set up as
// the Unity scenes hold them. Scene 0 is the main menu, scene 1 the gameplay.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Scene builders go under build indices 0 and 1. EngineHost.LoadScene runs a builder while its
    /// building flag is set. It wakes the root objects only after the builder returns, so every
    /// field below is assigned before Wake reaches the scripts.
    /// </summary>
    public static void Register()
    {
        EngineHost.RegisterScene(0, MainMenu);
        EngineHost.RegisterScene(1, Gameplay);
    }

    static void MainMenu()
    {
        // Only ad scene 2 is listed. In the ConsoliAds stub, ShowAd(2) fires
        // onRewardedVideoAdCompletedEvent at once, while any other index only logs.
        ConsoliAds.Instance.rewardedVideoScenes = new List<int> { 2 };
        var m = new GameObject("menuManager").AddComponent<menuManagerScript>();
        // Only car0 starts active; car1 and car2 are built inactive.
        m.cars = new[] { Obj("car0"), Obj("car1", active: false), Obj("car2", active: false) };
        m.AssultRob = Obj("AssultRob");
        // The robot's shop prices live on its RobotProperties: 200 for health and 300 for a
        // missile.
        var prices = m.AssultRob.AddComponent<RobotProperties>();
        prices.Healthprice = 200;
        prices.Missileprice = 300;
        m.healthaddition = 100;
        m.countMissile = 1;

        var canvas = Ui("Canvas");
        var main = m.MainMenupanel = Ui("MainMenupanel", canvas);
        m.cashText = Txt("cashText", main);
        m.CashMainMenu = Txt("CashMainMenu", main);
        m.healthText = Txt("healthText", main);
        m.missileText = Txt("missileText", main);
        m.healthbar = Img("healthbar", main);
        // Three missile icons, missilesImg1 to missilesImg3, are all built inactive.
        m.missilesImg = Enumerable.Range(1, 3).Select(i => Img("missilesImg" + i, main, active: false)).ToArray();
        m.buyHealthbtn = Btn("buyHealthbtn", main);
        m.buyMissilebtn = Btn("buyMissilebtn", main);
        m.CarSelectionPanel = Ui("CarSelectionPanel", canvas);
        m.CashCarSelection = Txt("CashCarSelection", m.CarSelectionPanel);
        // Settings starts hidden. Its three buttons sit at local x -100, 0 and 100, and Host.Find
        // can reach each by its bare name, such as "steering", as long as the panel is active.
        var settings = m.SettingsPanel = Ui("SettingsPanel", canvas, false);
        m.CashSettings = Txt("CashSettings", settings);
        m.steering = Btn("steering", settings, -100);
        m.touch = Btn("touch", settings, 0);
        m.titlt = Btn("titlt", settings, 100);
        m.selector = Img("selector", settings);
        m.selectormutebtn = Btn("selectormutebtn", settings);
        var levels = m.levelSelectionPanel = Ui("levelSelectionPanel", canvas, false);
        m.CashMissionSelection = Txt("CashMissionSelection", levels);
        m.scrollRect = Ui("scrollRect", levels).AddComponent<ScrollRect>();
        // The cast relies on Ui creating the object with typeof(RectTransform) among its
        // components.
        m.contentPanel = (RectTransform)Ui("contentPanel", m.scrollRect.gameObject).transform;
        // Ten mission buttons, M0 to M9, are laid out at local x = 150 * i (M3 sits at 450), and
        // all are built not interactable.
        m.M = new Button[10];
        // Each button's three stars are gathered here so the tuple assignments below can hand
        // stars[0] to mission1stars, and so on through stars[9] to mission10stars.
        var stars = new GameObject[10][];
        for (int i = 0; i < 10; i++)
        {
            m.M[i] = Btn("M" + i, m.contentPanel.gameObject, 150 * i);
            m.M[i].interactable = false;
            // Ten objects share the name LockImg (and Star1 to Star3). Host.Find with that bare
            // name gets the first one in Objects, so a path such as "M3/LockImg" is needed to pick
            // a given button's.
            Img("LockImg", m.M[i].gameObject);
            // ToArray runs the lambda right away, while i still holds this iteration's value. Left
            // lazy, it would read 10 after the loop and fail on m.M[10]. The stars are built
            // inactive.
            stars[i] = Enumerable.Range(1, 3).Select(s => Ui("Star" + s, m.M[i].gameObject, false)).ToArray();
        }
        (m.mission1stars, m.mission2stars, m.mission3stars, m.mission4stars, m.mission5stars) = (stars[0], stars[1], stars[2], stars[3], stars[4]);
        (m.mission6stars, m.mission7stars, m.mission8stars, m.mission9stars, m.mission10stars) = (stars[5], stars[6], stars[7], stars[8], stars[9]);
        m.selectorMission = Img("selectorMission", levels);
        // The lock, loading, exit and objective panels are all built hidden.
        m.lockMissionPanel = Ui("lockMissionPanel", canvas, false);
        m.loadingImgBGPanel = Ui("loadingImgBGPanel", canvas, false);
        m.LoadingText = Txt("LoadingText", m.loadingImgBGPanel);
        m.LoadingBar = Img("LoadingBar", m.loadingImgBGPanel);
        m.ExitPanel = Ui("ExitPanel", canvas, false);
        m.objectivePanel = Ui("objectivePanel", canvas, false);
        // The objective panel carries its MyTweenerMM on the panel object itself.
        m.objectivePanel.AddComponent<MyTweenerMM>();
        m.ObjectiveText = Txt("ObjectiveText", m.objectivePanel);

        // Only the first cut-scene camera starts active.
        m.cutScene1Cam = Obj("cutScene1Cam");
        m.cutScene2Cam = Obj("cutScene2Cam", active: false);
        // The two waypoints are root objects at world x 10 and 20. This same two-point route is
        // shared by the three walkers below.
        var route = new[] { Obj("waypoint1", x: 10).transform, Obj("waypoint2", x: 20).transform };
        m.pcar1 = Walker("pcar1", route);
        m.pcar2 = Walker("pcar2", route);
        m.probot = Walker("probot", route);
        // Only probot gets an Animator.
        m.probot.AddComponent<Animator>();

        // Each audio object gets its own AudioSource beside its script, and both scripts get a
        // clip named "click".
        var manager = Obj("AudioManagerMM");
        manager.AddComponent<AudioSource>();
        manager.AddComponent<AudioManagerMM>().ButtonClickAudio = Clip("click");
        var source = Obj("AudioSourceScriptMM");
        source.AddComponent<AudioSource>();
        source.AddComponent<AudioSourceScriptMM>().ButtonClickAudio = Clip("click");
        Obj("scenemanager").AddComponent<scenemanager>();
    }

    static void Gameplay()
    {
        // GamePlayCanvasScript sits on the canvas itself. This same canvas object is handed below
        // to each Bosskilled, truckDestroy, shootableScripts and truckPointScript.
        var canvas = Ui("GamePlayCanvas");
        var g = canvas.AddComponent<GamePlayCanvasScript>();
        g.MainHudPanel = Ui("MainHudPanel", canvas);
        g.ObjectiveCompletePanel = Ui("ObjectiveCompletePanel", canvas, false);
        var image = Ui("Image", g.ObjectiveCompletePanel);
        g.nextbtn = Btn("Next", image);
        g.edit_hits = Txt("edit_hits", image);
        g.editmistakes = Txt("editmistakes", image);
        g.editTotalpoints = Txt("editTotalpoints", image);
        // Grey and orange stars share local x 50, 100 and 150, so each orange star lies over its
        // grey one. The grey stars start shown and the orange ones hidden.
        g.gameover_starsGrey = Enumerable.Range(1, 3).Select(i => Ui("StarGrey" + i, image, x: 50 * i)).ToArray();
        g.gameover_starsOrange = Enumerable.Range(1, 3).Select(i => Ui("StarOrange" + i, image, false, 50 * i)).ToArray();
        g.ObjectiveFailPanel = Ui("ObjectriveFailPanel", canvas, false);
        // Title and Reason are kept in no field, so scripts or Host.Find can reach them only by
        // name.
        Ui("Title", g.ObjectiveFailPanel);
        Txt("Reason", g.ObjectiveFailPanel);
        g.PausePanel = Ui("PausePanel", canvas, false);
        g.ExitPanel = Ui("ExitPanel", canvas, false);
        g.loadingImgBGPanel = Ui("loadingImgBGPanel", canvas, false);
        g.LoadingText = Txt("LoadingText", g.loadingImgBGPanel);
        g.LoadingBar = Img("LoadingBar", g.loadingImgBGPanel);
        g.objectivePanel = Ui("objectivePanel", canvas, false);
        g.objectivePanel.AddComponent<MyTweenerMM>();
        g.ObjectiveText = Txt("ObjectiveText", g.objectivePanel);
        g.gameManager = Obj("gameManager");
        // ScoreManagerScript's Start clears the Globle counters in the first frame after this
        // scene loads. Start runs from Step, not during the build.
        g.gameManager.AddComponent<ScoreManagerScript>();
        // Three active cars, car0 to car2, each get an "Audio" child. LevelManager below is given
        // this same array, as it is the ten levels.
        g.cars = Enumerable.Range(0, 3).Select(i => Obj("car" + i)).ToArray();
        foreach (var car in g.cars)
            Obj("Audio", car);
        g.trafficSpawner = Obj("trafficSpawner");
        g.levels = Enumerable.Range(0, 10).Select(i => Obj("Level" + i)).ToArray();

        var levels = Obj("LevelManager").AddComponent<LevelManager>();
        levels.levels = g.levels;
        levels.cars = g.cars;
        levels.AssultRob = Obj("AssultRob").transform;
        // AssultRob carries the "Player" tag.
        levels.AssultRob.tag = "Player";
        // There is one starting point per level, RobotStartingPoint0 to RobotStartingPoint9.
        levels.RobotStartingPoints = Enumerable.Range(0, 10).Select(i => Obj("RobotStartingPoint" + i)).ToArray();

        // AIBehaviourr starts at health 100 and loses 5 per bullet collision. A host "hit Boss1
        // bullet" must therefore come 20 times before killed turns true: 100 - 20 * 5 = 0.
        for (int i = 1; i <= 3; i++)
        {
            var boss = Obj("Boss" + i);
            boss.AddComponent<AIBehaviourr>();
            boss.AddComponent<Bosskilled>().GP_canvasObj = canvas;
        }
        // Truck and Prop are both shootable; only Truck gets truckDestroy.
        Shootable("Truck", canvas).AddComponent<truckDestroy>().GP_canvasObj = canvas;
        Shootable("Prop", canvas);

        var getaway = Obj("GetawayTruck").AddComponent<moveTruck>();
        getaway.destinationPoint = Obj("destinationPoint", x: 20).transform;
        // finaldistination copies the destination's position once, at build time: (20, 0, 0),
        // since the point is a root object placed at x 20. Moving destinationPoint later does not
        // change it.
        getaway.finaldistination = getaway.destinationPoint.position;
        getaway.speed = 20;
        // truckPoint and the driver, which is built hidden, are both children of the getaway
        // truck.
        var point = Obj("truckPoint", getaway.gameObject).AddComponent<truckPointScript>();
        point.GP_canvasObj = canvas;
        point.driver = Obj("driver", getaway.gameObject, false);

        var lights = Obj("PoliceLight").AddComponent<PoliceLightScript>();
        // Both police lights start hidden under PoliceLight.
        lights.pBlue = Obj("pBlue", lights.gameObject, false);
        lights.pRed = Obj("pRed", lights.gameObject, false);

        var gun = Obj("EnemyGun").AddComponent<missileScript_eRobot>();
        gun.mussel = Obj("mussel", gun.gameObject, false);
        // The missile template comes from NewPrefab, which keeps it out of the scene's object
        // list. It therefore runs no scripts, and Step never moves its Rigidbody.
        gun.missilePrefab = EngineHost.NewPrefab("missile");
        gun.missilePrefab.AddComponent<Rigidbody>();
        gun.MissileVelocityfwd = 40;
        gun.MissileVelocityup = 100;
        gun.distroyTime = 3;

        var sound = Obj("AudioSource");
        // The AudioSource object is also stored on the canvas script as audioSourceManager.
        g.audioSourceManager = sound;
        sound.AddComponent<AudioSource>();
        var clips = sound.AddComponent<AudioSourceScript>();
        clips.ButtonClickAudio = Clip("click");
        clips.gameoverAudio = Clip("gameover");
        clips.gameoverFailAudio = Clip("gameoverFail");
        clips.hornAudio = Clip("horn");
        clips.CollisionSound = Clip("collision");
        clips.gamebgMusic = Clip("music");
    }

    /// <summary>A truck or prop: an AudioSource, a first child with a Renderer, smoke and blast.</summary>
    static GameObject Shootable(string name, GameObject canvas)
    {
        var go = Obj(name);
        go.AddComponent<AudioSource>();
        // Body is made before smoke and blast so that it is the object's first child. Its "paint"
        // material and the "wreck" material below have different names.
        Obj("Body", go).AddComponent<Renderer>().material = new Material { name = "paint" };
        var target = go.AddComponent<shootableScripts>();
        target.gameplayCanvasManger = canvas;
        target.smokeparticals = Obj("smoke", go).AddComponent<ParticleSystem>();
        target.blastparticals = Obj("blast", go).AddComponent<ParticleSystem>();
        target.wreckedMat = new Material { name = "wreck" };
        target.hitSound = Clip("hit");
        target.blastSound = Clip("blast");
        return go;
    }

    static GameObject Walker(string name, Transform[] route)
    {
        // The splineMove goes on a new root object, which is given the shared route.
        var mover = Obj(name).AddComponent<SWS.splineMove>();
        mover.waypoints = route;
        return mover.gameObject;
    }

    /// <summary>
    /// The parent is set before localPosition, so x is relative to the parent; a null parent gives
    /// a root object. Activation comes last.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, bool active = true, float x = 0, params Type[] components)
    {
        var go = new GameObject(name, components);
        go.transform.parent = parent?.transform;
        go.transform.localPosition = new Vector3(x, 0, 0);
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Every UI object is created with a RectTransform.
    /// </summary>
    static GameObject Ui(string name, GameObject parent = null, bool active = true, float x = 0) => Obj(name, parent, active, x, typeof(RectTransform));

    static Text Txt(string name, GameObject parent) => Ui(name, parent).AddComponent<Text>();

    static Image Img(string name, GameObject parent, bool active = true) => Ui(name, parent, active).AddComponent<Image>();

    /// <summary>
    /// Buttons are always built active and interactable. Callers that need a locked button change
    /// interactable afterwards, as the mission buttons do.
    /// </summary>
    static Button Btn(string name, GameObject parent, float x = 0) => Ui(name, parent, true, x).AddComponent<Button>();

    /// <summary>
    /// Clips are bare named objects with no audio data.
    /// </summary>
    static AudioClip Clip(string name) => new AudioClip { name = name };
}
