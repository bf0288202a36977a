/*
 * Builds one scene in code by index: the launcher, the main menu or a game level. Each scene is
 * made of plain GameObjects with components added, and the scripts' fields are pointed at those
 * objects. Build picks one of three builders and returns the scene's name. The builders share the
 * helpers Make, Add, Label, Sound and Overlay, which name, parent, tag and activate each new
 * object. Popups and panels start inactive. Each call creates new objects and never looks up or
 * reuses existing ones.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

/// <summary>
/// Builds the objects that the game's four scene files would hold: 0 the launcher, 1 the main
/// menu, 2 and 3 the game. Every object field a script uses is set; panels and popups that the
/// code opens start hidden.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Indexes 0 and 1 have their own scenes. Every other index, negative ones included, builds the
    /// same game scene, and only the returned name differs: index 2 gives "Game1" and index 3 gives
    /// "Game2".
    /// </summary>
    public static string Build(int index)
    {
        switch (index)
        {
            case 0:
                Launcher();
                return "Launcher";
            case 1:
                MainMenu();
                return "MainMenu";
            default:
                Game();
                return "Game" + (index - 1);
        }
    }

    /// <summary>
    /// The tag is set first, then the parent, then the active state. Passing active false leaves
    /// the object built but switched off, which is how every hidden panel and popup starts. Without
    /// a parent the object sits at the root.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        var go = new GameObject(name) { tag = tag };
        if (parent != null) go.transform.parent = parent.transform;
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Returns the component rather than the object, so callers reach the new object through its
    /// gameObject.
    /// </summary>
    static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component
    {
        return Make(name, parent, active).AddComponent<T>();
    }

    static Text Label(string name, GameObject parent = null, string text = "", bool active = true)
    {
        var label = Add<Text>(name, parent, active);
        label.text = text;
        return label;
    }

    /// <summary>
    /// Adds the AudioSource to an object the caller already has, with a new clip of the given name
    /// and length.
    /// </summary>
    static AudioSource Sound(GameObject go, string clip, float length)
    {
        var source = go.AddComponent<AudioSource>();
        source.clip = new AudioClip(clip, length);
        return source;
    }

    static Image Overlay(string name, GameObject parent)
    {
        var image = Add<Image>(name, parent);
        // Red with alpha 0, so the overlay starts fully transparent.
        image.color = new Color(1, 0, 0, 0);
        return image;
    }

    static void Launcher()
    {
        // LauncherScript and its click sound share one object, as do LanguageScript and the Text
        // set as its textContainer.
        var launcher = Make("Launcher").AddComponent<LauncherScript>();
        launcher.clickSoundSource = Sound(launcher.gameObject, "click", 0.2f);
        Make("InternetCheck").AddComponent<CheckInternet>();
        var language = Make("PlayText").AddComponent<LanguageScript>();
        language.textContainer = language.gameObject.AddComponent<Text>();
        language.englishFont = new Font();
        language.otherFont = new Font();
        // Fifteen localized strings, with English first.
        language.localizedTexts = new[] { "Play", "Jouer", "Spielen", "Jugar", "Gioca", "Jogar", "Играть", "Oyna",
            "Main", "Spelen", "Graj", "खेलें", "プレイ", "开始", "العب الآن" };
        // The tags go through Make's tag argument, so these objects can be looked up by tag as
        // well as by name.
        Make("AdsObject", tag: "AdsObject").AddComponent<AllAdsIntegrations>();
        Make("Main Camera", tag: "MainCamera").AddComponent<Camera>();
    }

    static void MainMenu()
    {
        // The object named MainMenu is the menu camera: it carries the Camera, MainMenuScript, the
        // touch movement script and the bloom effect, and it is tagged MainCamera.
        var camera = Make("MainMenu", tag: "MainCamera");
        camera.AddComponent<Camera>();
        var menu = camera.AddComponent<MainMenuScript>();
        var showcase = Make("GunShowcase");
        camera.AddComponent<CameraTouchMovementScript>().rotationObject = showcase;
        menu.bloomScript = camera.AddComponent<BloomOptimized>();
        menu.vehicles = new GameObject[5];
        // Five guns, Gun0 to Gun4, sit under GunShowcase, which is the touch script's
        // rotationObject. Only Gun0 starts active (i == 0).
        for (int i = 0; i < 5; i++) menu.vehicles[i] = Make("Gun" + i, showcase, i == 0);
        // Prices match vehicles by index: Gun0 costs 0, and from Gun1 each price doubles, 1500 up
        // to 12000.
        menu.vehiclePriceValues = new[] { 0, 1500, 3000, 6000, 12000 };

        var panel = Make("MainMenuPanel");
        menu.mainmenuPanel_1 = panel;
        menu.playerCash = Label("Cash", panel);
        menu.bulletCount = Label("Bullets", panel);
        menu.healthPackCount = Label("HealthPacks", panel);
        menu.gemCount = Label("Gems", panel);
        // The price label and the buy, ad, gift, login and in-app buttons start hidden, while the
        // social buttons start shown.
        menu.vehiclePrice = Label("GunPrice", panel, active: false);
        menu.purchaseButton = Make("BuyButton", panel, false);
        menu.nextButtonOnVehicleScreen = Make("NextButton", panel);
        menu.unlockWithAds = Make("UnlockWithAdsButton", panel, false);
        menu.freeCashWithAdsButton = Make("FreeCashButton", panel, false);
        menu.videoForGemButton = Make("VideoForGemButton", panel, false);
        menu.giftButton = Make("GiftButton", panel, false);
        menu.facebookLikeButton = Make("FacebookButton", panel);
        menu.twitterLikeButton = Make("TwitterButton", panel);
        menu.youtubeLikeButton = Make("YouTubeButton", panel);
        menu.playServicesLoginButton = Make("LoginButton", panel, false);
        menu.inappObject = Make("InAppButton", panel, false);
        menu.remainingTimeForPrizewheel = Label("PrizeWheelTime", panel);
        menu.fireRateSlider = Add<Slider>("FireRate", panel);
        menu.zoomSlider = Add<Slider>("Zoom", panel);
        menu.boltTimeSlider = Add<Slider>("BoltTime", panel);
        menu.reloadTimeSlider = Add<Slider>("ReloadTime", panel);
        menu.isSemiAutomatic = Add<Toggle>("SemiAutomatic", panel);
        var title = Label("Title", panel, "SNIPER");
        var titleColor = title.gameObject.AddComponent<ColorAnimationScript>();
        titleColor.colorToChange = title;
        titleColor.newColor = new Color(1, 0.8f, 0, 1);
        var logo = Make("Logo", panel).AddComponent<Lerp_Vector3>();
        logo.image = logo.transform;
        // The chained assignment sets the logo's scale to half size and stores the same value in
        // from, so from matches the starting scale. The target value, to, is full size.
        logo.from = logo.image.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        logo.to = new Vector3(1, 1, 1);
        logo.speed = 0.5f;
        logo.scale = true;

        var settings = Make("SettingsPanel");
        menu.musicToggleButton = Add<Toggle>("MusicToggle", settings);
        menu.shadowsToggle = Add<Toggle>("ShadowsToggle", settings);
        menu.bloomToggle = Add<Toggle>("BloomToggle", settings);
        menu.senstivitySlider = Add<Slider>("SensitivitySlider", settings);
        menu.playServicesLogoutButton = Make("LogoutButton", settings, false);

        // ShopPanel and the popups below have no parent and start inactive at the root, apart from
        // MainMenuPanel.
        menu.shopPanel = Make("ShopPanel", null, false);
        menu.shop_CashCount = Label("ShopCash", menu.shopPanel);
        menu.inAppProductPrices = new Text[3];
        // The labels are named Price1 to Price3, while their array slots are 0 to 2.
        for (int i = 0; i < 3; i++) menu.inAppProductPrices[i] = Label("Price" + (i + 1), menu.shopPanel);
        menu.earnedGemPopup = Make("EarnedGemPopup", null, false);
        menu.earnedCoinsPopup = Make("EarnedCoinsPopup", null, false);
        // Four sprites, named cash, bullets, health and gems, at indexes 0 to 3.
        menu.prizeIcons = new[] { new Sprite { name = "cash" }, new Sprite { name = "bullets" }, new Sprite { name = "health" }, new Sprite { name = "gems" } };
        var prizePopup = Make("PrizePopup", null, false);
        // PrizeText and PrizeIcon are active themselves but sit under the hidden PrizePopup.
        menu.prizeWinText = Label("PrizeText", prizePopup);
        menu.prizeIconPlaceholder = Add<Image>("PrizeIcon", prizePopup);
        menu.spinwheelPanel = Make("SpinWheelPanel", null, false);
        menu.spinwheelObjects = Make("SpinWheel", null, false);
        menu.mainMenuBackground = Make("MenuBackground");
        menu.helpMenu = Make("HelpMenu", null, false);
        menu.ratePanel = Make("RatePanel", null, false);
        menu.loadingPanel = Make("LoadingPanel", null, false);

        menu.directionalLight = Add<Light>("DirectionalLight");
        menu.music = Sound(Make("Music"), "menu music", 120);
        // The click AudioSource gets no clip here; the click clip is kept separately in
        // clickSound.
        menu.clickSoundPlayer = Add<AudioSource>("ClickSound");
        menu.clickSound = new AudioClip("click", 0.2f);
        Make("InternetCheck").AddComponent<CheckInternet>();
    }

    static void Game()
    {
        var hud = Make("HUD");
        var controller = Make("GameController");
        var game = controller.AddComponent<GameController>();
        var freeMode = controller.AddComponent<FreeModeScript>();
        // GameController and FreeModeScript share one object, and FreeModeScript starts disabled.
        freeMode.enabled = false;
        // The label is active, but its parent, AdNotification, starts hidden under the HUD.
        freeMode.adNotificationText = Label("AdNotificationText", Make("AdNotification", hud, false));

        // The two cameras are told apart by tag. Only the FPS camera gets bloom, and its object
        // becomes camera_1.
        var fpsCamera = Make("FPSCamera", tag: "FPSCamera").AddComponent<Camera>();
        fpsCamera.gameObject.AddComponent<BloomOptimized>();
        var gunCamera = Make("GunCamera", tag: "GunCamera").AddComponent<Camera>();
        game.camera_1 = fpsCamera.gameObject;
        game.actionCamera = Make("ActionCamera");
        // One zoom slider and one hidden scope, both on the HUD, are shared by all five player
        // rigs below.
        var zoom = Add<Slider>("ZoomSlider", hud);
        var scope = Make("SniperScope", hud, false);
        game.vehicles = new GameObject[5];
        game.vehiclesFinishParticles = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            // Player0 to Player4 all start inactive. Each has its own controller, gun and mobile
            // input, but all use the same two cameras. The arrays vehicles and
            // vehiclesFinishParticles match by index.
            var rig = Make("Player" + i, null, false);
            rig.AddComponent<FPSController>();
            rig.AddComponent<GunHanddle>();
            var input = rig.AddComponent<FPSInputControllerMobile>();
            input.fpsCamera = fpsCamera;
            input.gunCamera = gunCamera;
            input.FOVSlider = zoom;
            input.sniperScope = scope;
            input.ImgButton = new Texture2D();
            game.vehicles[i] = rig;
            game.vehiclesFinishParticles[i] = Make("FinishParticles" + i, null, false);
        }
        game.startPositions = new Transform[14];
        game.levelTimes = new float[14];
        for (int i = 0; i < 14; i++)
        {
            // Each StartPositionN sits inside an inactive LevelN. Level i starts at x = 10i,
            // turned 25i degrees about y, with 90 + 15i in levelTimes. For i = 3 that is (30, 0,
            // 0), 75 degrees and 135; level 13 gets 285.
            var start = Make("StartPosition" + i, Make("Level" + i, null, false));
            start.transform.position = new Vector3(i * 10, 0, 0);
            start.transform.rotation = Quaternion.Euler(0, i * 25, 0);
            game.startPositions[i] = start.transform;
            game.levelTimes[i] = 90 + 15 * i;
        }

        game.HUD = hud;
        game.timeRemaining = Label("TimeLeft", hud);
        game.healthBar = Add<Slider>("HealthBar", hud);
        game.killsTextOnHUD = Label("Kills", hud);
        // The kills and headshots labels each carry an Animation component as well as their Text.
        game.killsTextOnHUD.gameObject.AddComponent<Animation>();
        game.headshotsTextOnHUD = Label("Headshots", hud);
        game.headshotsTextOnHUD.gameObject.AddComponent<Animation>();
        game.currentClipCountText = Label("Clip", hud);
        game.totalBulletCountText = Label("Bullets", hud);
        game.totalHealthPacks = Label("HealthPacks", hud);
        game.healthButton = Make("HealthButton", hud).AddComponent<Animation>();
        // The health and add-bullets buttons are active objects whose Animation components start
        // disabled. The fields hold the Animation, not the object.
        game.healthButton.enabled = false;
        game.addBulletsButton = Make("AddBulletsButton", hud).AddComponent<Animation>();
        game.addBulletsButton.enabled = false;
        game.lowAmmoText = Make("LowAmmoText", hud, false);
        game.inappObject = Make("InAppButton", hud, false);
        game.damageOverlay = Overlay("DamageOverlay", hud);
        game.clawOverlays = new ClawAlphaValueChanger[3];
        for (int i = 0; i < 3; i++)
        {
            // Each claw is a transparent red overlay like DamageOverlay, with a RectTransform and
            // a ClawAlphaValueChanger added. The array holds the ClawAlphaValueChanger.
            var claw = Overlay("Claw" + i, hud).gameObject;
            claw.AddComponent<RectTransform>();
            game.clawOverlays[i] = claw.AddComponent<ClawAlphaValueChanger>();
        }

        // The level-end, continue, pause and shop panels all start hidden at the root, with their
        // labels and toggles inside them.
        game.levelCompletePanel = Make("LevelCompletePanel", null, false);
        game.levelCompletionText = Label("CompletionTime", game.levelCompletePanel);
        game.cashBonusText = Label("CashBonus", game.levelCompletePanel);
        game.totalKills = Label("TotalKills", game.levelCompletePanel);
        game.totalHeadShots = Label("TotalHeadshots", game.levelCompletePanel);
        game.money2xButton = Make("Money2xButton", game.levelCompletePanel, false);
        game.levelFailedPanel = Make("LevelFailedPanel", null, false);
        game.levelFailedText = Label("FailedText", game.levelFailedPanel);
        game.cashBonushText_GameOver = Label("GameOverCashBonus", game.levelFailedPanel);
        game.killsText_GameOver = Label("GameOverKills", game.levelFailedPanel);
        game.headshotsText_GameOver = Label("GameOverHeadshots", game.levelFailedPanel);
        game.continueButton = Make("ContinueButton", game.levelFailedPanel, false);
        game.continueUsingVideoPanel = Make("ContinueUsingVideoPanel", null, false);
        game.pausePanel = Make("PausePanel", null, false);
        game.musicToggle = Add<Toggle>("MusicToggle", game.pausePanel);
        game.shadowsToggle = Add<Toggle>("ShadowsToggle", game.pausePanel);
        game.bloomToggle = Add<Toggle>("BloomToggle", game.pausePanel);
        game.senstivitySlider = Add<Slider>("SensitivitySlider", game.pausePanel);
        game.shopPanel = Make("ShopPanel", null, false);
        game.totalCash = Label("ShopCash", game.shopPanel);

        game.music = Sound(Make("Music"), "game music", 120);
        game.directionalLight = Add<Light>("DirectionalLight");
        game.headShotAnnouncer = Sound(Make("HeadshotAnnouncer"), "headshot", 1);
        game.shadowProjector = Make("ShadowProjector");

        var ambient = Make("AmbientSound").AddComponent<AmbientSoundGenerator>();
        // The ambient script and its AudioSource share one object. The three clips are 2, 3 and 4
        // long.
        ambient.ambientPlayer = ambient.gameObject.AddComponent<AudioSource>();
        ambient.ambientSounds = new[] { new AudioClip("birds", 2), new AudioClip("wind", 3), new AudioClip("siren", 4) };
        var siren = Make("AmbulanceLight").AddComponent<AmbulanceLightScript>();
        siren.light_ = siren.gameObject.AddComponent<Light>();
        siren.speed = 1;
        Make("DirectionArrow", hud).AddComponent<DirectionalArrowScript>().damping = 2;
        // Target is the only object in this scene tagged direction; it sits 50 along z from the
        // origin.
        Make("Target", tag: "direction").transform.position = new Vector3(0, 0, 50);
        var shell = Make("Shell").AddComponent<ShellDrop>();
        // The shell's AudioSource is added to its object, and its one clip is held in Sounds.
        shell.gameObject.AddComponent<AudioSource>();
        shell.Sounds = new[] { new AudioClip("shell drop", 0.5f) };
        shell.ParticleHit = Make("ShellHitParticle");
        Make("InternetCheck").AddComponent<CheckInternet>();
    }
}
