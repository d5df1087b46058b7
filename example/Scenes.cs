// The two scenes that the scripts load, laid out in code as the scene files would hold them:
// objects named as the scripts look them up, scripts added, inspector fields and buttons wired.
// Missing art is a blank placeholder: an empty object.
using System;
using SplineUtilities;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    public static readonly string[] Countries = { "Russia", "USA", "China", "England", "Brazil", "Germany", "France", "Japan" };

    public static void Register()
    {
        UnityEngine.SceneManagement.Scenes.Register("Menu", Menu);
        UnityEngine.SceneManagement.Scenes.Register("GamePlay", GamePlay);
    }

    private static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        var go = new GameObject(name, parent ? parent.transform : null);
        go.SetActive(active);
        return go;
    }

    private static GameObject Btn(string name, GameObject parent, Action onClick, bool active = true)
    {
        var go = Obj(name, parent, active);
        go.AddComponent<Button>().onClick.AddListener(onClick);
        return go;
    }

    private static Text Txt(string name, GameObject parent, string text = "")
    {
        var t = Obj(name, parent).AddComponent<Text>();
        t.text = text;
        return t;
    }

    /// <summary>A popup that the scripts show by scaling it up; it starts scaled to nothing.</summary>
    private static void Popup(string name, GameObject parent, string text)
    {
        var go = Obj(name, parent);
        go.AddComponent<Text>().text = text;
        go.transform.localScale = Vector3.zero;
    }

    private static GameObject[] Flags(GameObject parent)
    {
        return Array.ConvertAll(Countries, c => Obj("Flag " + c, parent));
    }

    private static Spline Loop(string name, params Vector3[] nodes)
    {
        var spline = Obj(name).AddComponent<Spline>();
        spline.nodes = nodes;
        spline.customValues = new float[nodes.Length];
        return spline;
    }

    private static void Menu()
    {
        var canvas = Obj("Canvas");
        var menu = Obj("Menu", canvas);
        var country = Obj("CountrySelection", canvas, false);
        var selection = Obj("SwimmerSelection", canvas, false);
        var success = Obj("buyPopUpSuccess", canvas, false);
        var failed = Obj("buyPopUpFailed", canvas, false);
        var modes = Obj("ModeSelection", canvas, false);
        var rounds = Obj("ChampionShipRounds", canvas, false);
        var loading = Obj("Loading", canvas, false);
        var fade = Obj("FadePanel", canvas, false);
        var startappInterstial = Obj("StartappInterstial");
        var selectionbikes = Obj("selectionbikes", null, false);

        var splash = Obj("StartappSplash");
        splash.AddComponent<StartAppAds>();
        startappInterstial.AddComponent<StartAppAds>();

        var main = menu.AddComponent<MainMenu_Script>();
        main.Menu = menu;
        main.Country_selection = country;
        main.Bi_CycleSelection = selection;
        main.selectionbikes = selectionbikes;
        main.startappsplash = splash;
        foreach (var name in new[] { "Play", "Rate", "More" }) Btn(name, menu, () => main.BtnController(name));

        var countries = country.AddComponent<Country_Selection>();
        countries.Country_selection = country;
        countries.Menu = menu;
        countries.Bi_CycleSelection = selection;
        countries.selectionbikes = selectionbikes;
        Action[] pick = { countries.Russia, countries.USA, countries.China, countries.England, countries.Brazil, countries.Germany, countries.France, countries.Japan };
        for (int i = 0; i < pick.Length; i++) Btn(Countries[i], country, pick[i]);
        Btn("CountryBack", country, () => countries.BtnController("CountryBack"));

        var swimmers = selection.AddComponent<PlayerSelection_Script>();
        swimmers.dogSelection = selection;
        swimmers.buyPopUpSuccess = success;
        swimmers.buyPopUpFailed = failed;
        swimmers.levelSelection = modes;
        swimmers.selectionbikes = selectionbikes;
        swimmers.Country_selection = country;
        swimmers.Menu = menu;
        swimmers.startappInterstial = startappInterstial;
        swimmers.BIKEMeshObjs = new GameObject[4];
        for (int i = 0; i < 4; i++) swimmers.BIKEMeshObjs[i] = Obj("Swimmer " + (i + 1), selectionbikes);
        swimmers.flags = Flags(selection);
        swimmers.headingText = Txt("Heading", selection, "Select Your Swimmer");
        swimmers.infoText = Txt("Info", selection, "Slow");
        swimmers.BIKEPriceDisplayText = Txt("Price", selection, "Price :   Free ");
        swimmers.totalScore = Txt("TotalScore", selection);
        foreach (var name in new[] { "Next", "Previous", "Back" }) Btn(name, selection, () => swimmers.BtnController(name));
        swimmers.playButton = Btn("Play", selection, () => swimmers.BtnController("Play"));
        swimmers.buyButton = Btn("Buy", selection, () => swimmers.BtnController("Buy"), false);
        Btn("RewardVideo", selection, swimmers.ShowAd);
        Popup("failvideo", selection, "No video is ready");
        Popup("congo", selection, "Congratulations!");

        var buy = success.AddComponent<buyPopUP>();
        buy.dogSelection = selection;
        buy.selectionbikes = selectionbikes;
        Txt("Message", success, "Purchased!");
        Btn("OK", success, buy.OkButton);
        Txt("Message", failed, "Not enough coins");
        Btn("buyBack", failed, () => swimmers.BtnController("buyBack"));

        var level = modes.AddComponent<LevelSelection_Script>();
        level.loading = loading;
        level.Tourni = rounds;
        level.DogSelection = selection;
        level.SelectMode = modes;
        level.selectionbikes = selectionbikes;
        Btn("FreeStyle", modes, level.FreeStyle);
        Btn("ChampionShip", modes, level.ChampionShip);
        Btn("Back", modes, level.Back);

        var champion = rounds.AddComponent<ChampionShip_Rounds>();
        champion.loading = loading;
        Btn("Round1", rounds, champion.Round1).AddComponent<Animator>();
        Btn("Round2", rounds, champion.Round2).AddComponent<Animator>();
        Btn("Quater Final", rounds, champion.QuarerFinal).AddComponent<Animator>();
        Btn("Semi Final", rounds, champion.SemiFinal).AddComponent<Animator>();
        Btn("Final", rounds, champion.Final).AddComponent<Animator>();

        loading.AddComponent<Loading>();
        Txt("LoadingText", loading, "Loading...");
        fade.AddComponent<GraphicIgnoreRaycast>();
        Obj("FadeOut", canvas).AddComponent<PanelFadeOut>().fade = fade;

        var menuSwimmer = Obj("MenuSwimmer");
        menuSwimmer.AddComponent<Animator>();
        menuSwimmer.AddComponent<Menu_Anim>();
        var swim = menuSwimmer.AddComponent<MenuPlyer_spline>();
        swim.spline = Loop("MenuPool", new Vector3(0, 0, 0), new Vector3(25, 0, 0), new Vector3(25, 0, 2), new Vector3(0, 0, 2));
        swim.wrapMode = WrapMode.Loop;
        swim.speed = 0.05f;
        var podium = Obj("Podium");
        podium.AddComponent<Cycle_rotation>().DogFinalPosition = Obj("PodiumSwimmer", podium);
    }

    /// <summary>
    /// Six lanes side by side, each a closed loop that starts just before the lap trigger's turn
    /// and runs 50 units out and back. The player swims lane 0.
    /// </summary>
    private static Spline Lane(int lane)
    {
        float z = 2 * lane;
        return Loop("Lane " + lane, new Vector3(3, 0, z + 1), new Vector3(0, 0, z + 1), new Vector3(0, 0, z), new Vector3(50, 0, z), new Vector3(50, 0, z + 1));
    }

    private static Collider Box(GameObject go, Vector3 position, Vector3 size, bool trigger = false)
    {
        go.transform.position = position;
        var box = go.AddComponent<Collider>();
        box.size = size;
        box.isTrigger = trigger;
        return box;
    }

    private static readonly float[] rivalSpeeds = { 0.041f, 0.042f, 0.043f, 0.044f, 0.045f };
    private static readonly string[] rivalModels = { "Dalmatian", "dog1", "Chart", "Dobermann", "Dobermann1" };

    private static void GamePlay()
    {
        var canvas = Obj("Canvas");
        var gamePlayPanel = Obj("GamePlayPanel", canvas);
        var pausePanel = Obj("PausePanel", canvas, false);
        var gameOverPanel = Obj("GameOverPanel", canvas, false);
        var missionPanel = Obj("MissionCompletePanel", canvas, false);
        var btnPanel = Obj("BtnPanel", canvas);
        var loadingPanel = Obj("loadingPanel", canvas, false);
        var startappInterstial = Obj("StartappInterstial");
        startappInterstial.AddComponent<StartAppAds>();

        var player = Obj("Player");
        player.tag = "Player";
        var lane0 = Lane(0);
        Box(player, lane0.nodes[0], new Vector3(0.5f, 0.5f, 0.5f));
        var swim = player.AddComponent<PlayerAnimator>();
        swim.spline = lane0;
        swim.wrapMode = WrapMode.Loop;
        swim.speed = 0.04f;
        swim.speedAdded = 0.02f;
        swim.buttonArray = new GameObject[5];
        for (int i = 0; i < 5; i++) swim.buttonArray[i] = Obj("SpeedLight " + (i + 1), btnPanel, false);
        Obj("SpeedButton", btnPanel).AddComponent<TouchButtonlogic>();
        player.AddComponent<Animator>();
        player.AddComponent<Play_Animation>();
        player.AddComponent<PlayerCycleActive>().PlayerCycle = new GameObject[4];
        for (int i = 0; i < 4; i++) player.GetComponent<PlayerCycleActive>().PlayerCycle[i] = Obj("Swimmer " + (i + 1), player, false);

        var gui = canvas.AddComponent<GuiController>();
        var enemies = new GameObject[5];
        var models = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            var rival = enemies[i] = Obj("Peggy_Changed (" + (i + 1) + ")");
            var lane = Lane(i + 1);
            rival.transform.position = lane.nodes[0];
            var ai = rival.AddComponent<AIAnimator>();
            ai.spline = lane;
            ai.wrapMode = WrapMode.Loop;
            ai.speed = rivalSpeeds[i];
            rival.AddComponent<Animator>();
            // The model carries the rival's collider, so a rival that Knockout_Cycle hides crosses no line.
            Box(models[i] = Obj(rivalModels[i], rival), lane.nodes[0], new Vector3(0.5f, 0.5f, 0.5f));
        }
        gui.enemies = enemies;

        var laps = Obj("LapTrigger");
        Box(laps, new Vector3(0.5f, 0, 5.5f), new Vector3(2, 2, 14), true);
        laps.AddComponent<LapSystem>().Lapcounter = Txt("LapCounter", gamePlayPanel);
        var door = Obj("Door");
        Box(door, new Vector3(10, 0, 0), new Vector3(1, 2, 0.6f), true);
        var doorEnter = door.AddComponent<DoorEnter>();
        doorEnter.Img = Obj("DoorHint", canvas);
        doorEnter.Cycle = player;
        Obj("Start_Gate").transform.position = new Vector3(8, 0, 0);

        gui.GamePlayPanel = gamePlayPanel;
        gui.PausePanel = pausePanel;
        gui.GameOverPanel = gameOverPanel;
        gui.MissionCompletePanel = missionPanel;
        gui.BtnPanel = btnPanel;
        gui.loadingPanel = loadingPanel;
        gui.startappInterstial = startappInterstial;
        Btn("Pause", gamePlayPanel, () => gui.BtnController("Pause"));
        foreach (var name in new[] { "Resume", "Restart", "Menu" }) Btn(name, pausePanel, () => gui.BtnController(name));
        foreach (var name in new[] { "Restart", "Menu", "Video" }) Btn(name, gameOverPanel, () => gui.BtnController(name));
        gui.go_txt_playerPosition = Txt("Place", gameOverPanel);
        gui.gameOverReasonText = Txt("Reason", gameOverPanel);
        missionPanel.AddComponent<MissionComplete>();
        foreach (var name in new[] { "Next", "Menu" }) Btn(name, missionPanel, () => gui.BtnController(name));
        gui.txt_playerPosition = Txt("Place", missionPanel);
        gui.missionBonusText = Txt("LevelBonus", missionPanel);
        gui.timeBonusText = Txt("TimeBonus", missionPanel);
        gui.totalScoreText = Txt("Total", missionPanel);
        Btn("RewardVideo", canvas, gui.ShowAd);
        Popup("failvideo", canvas, "No video is ready");
        Popup("congo", canvas, "Congratulations!");
        Txt("Reward", canvas);
        gui.flags = Flags(canvas);
        loadingPanel.AddComponent<Loading>();
        Txt("LoadingText", loadingPanel, "Loading...");

        var mainCamera = Obj("Main Camera", null, false);
        mainCamera.AddComponent<Camera>();
        var timer = Obj("StartTimer").AddComponent<Start_timer>();
        timer.Cam = mainCamera;
        timer.font = new GUIStyle();
        var cams = Obj("IntroCameras").AddComponent<Switch_Cam>();
        cams.cameraMain = mainCamera;
        cams.Cams = new GameObject[3];
        for (int i = 0; i < 3; i++) (cams.Cams[i] = Obj("Intro Camera " + (i + 1), null, false)).AddComponent<Camera>();

        var knockout = Obj("Knockout").AddComponent<Knockout_Cycle>();
        knockout.Dalmatian = models[0];
        knockout.dog1 = models[1];
        knockout.Chart = models[2];
        knockout.Dobermann = models[3];
        knockout.Dobermann1 = models[4];
        Obj("RaceClock").AddComponent<BombDisposeTimer>().raceTime = 90f;
        var crowd = Obj("Crowd");
        crowd.tag = "Long Range";
        crowd.AddComponent<AudioSource>();
        var music = Obj("Music");
        music.tag = "AudioFootball";
        music.AddComponent<AudioSource>();
    }
}
