using UnityEngine;

/// <summary>
/// Builds the game's two scenes and its prefabs the way the engine's editor would hold them: the
/// first scene (Intro), which loads the "Level" scene, and the Level scene with every script of
/// the game wired to what its fields ask for. Sprites are blank placeholders named for what they
/// show; sounds are silent clips with a length. The UI sits on its own layer, apart from the game
/// world, and a hidden UI element moves off the screen.
/// </summary>
public static class Scenes
{
    public const int UILayer = 5;
    const float HiddenOffset = -2000;

    /// <summary>Forgets whatever ran before, registers the scenes and loads the first one.</summary>
    public static void Start()
    {
        Engine.Clear();
        Engine.RegisterScene("Intro", BuildIntro);
        Engine.RegisterScene("Level", BuildLevel);
        Engine.LoadScene("Intro");
    }

    static void BuildIntro()
    {
        GameObject intro = new GameObject("Intro");
        intro.AddComponent<Intro>().gameAtlasMaterial = new Material(Shader.Find("Unlit/Transparent Colored"));
        GameObject camera = new GameObject("IntroCamera");
        camera.AddComponent<Camera>();
        camera.AddComponent<CameraRotationManager>();
    }

    // ---- Small helpers ----

    static GameObject Obj(string name, Transform parent, float x = 0, float y = 0, float scale = 1)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
        {
            go.layer = parent.gameObject.layer;
            go.transform.parent = parent;
        }
        go.transform.localPosition = new Vector3(x, y, 0);
        go.transform.localScale = new Vector3(scale, scale, 1);
        return go;
    }

    static UISprite Sprite(GameObject go, string spriteName)
    {
        UISprite sprite = go.GetComponent<UISprite>() ?? go.AddComponent<UISprite>();
        sprite.spriteName = spriteName;
        return sprite;
    }

    static UILabel Label(GameObject go, string text)
    {
        UILabel label = go.GetComponent<UILabel>() ?? go.AddComponent<UILabel>();
        label.text = text;
        return label;
    }

    static AudioClip Clip(string name, float seconds)
    {
        return AudioClip.Create(name, (int)(seconds * 44100), 1, 44100, false);
    }

    static AudioSource Sound(GameObject go, string clip, float seconds, bool loop = false, bool playOnAwake = false)
    {
        AudioSource source = go.AddComponent<AudioSource>();
        source.clip = Clip(clip, seconds);
        source.loop = loop;
        source.playOnAwake = playOnAwake;
        return source;
    }

    static BoxCollider Box(GameObject go, float width, float height)
    {
        BoxCollider box = go.GetComponent<BoxCollider>() ?? go.AddComponent<BoxCollider>();
        box.size = new Vector3(width, height, 1);
        return box;
    }

    /// <summary>A UI element of a menu: a sprite, and a collider and click when it is pressed.</summary>
    static T Element<T>(string name, Transform menu, float x, float y, bool pressable = true) where T : UIElement
    {
        GameObject go = Obj(name, menu, x, y);
        Sprite(go, name);
        if (pressable)
        {
            Box(go, 160, 60);
            Sound(go, "Click", 0.1f);
        }
        T element = go.AddComponent<T>();
        element.hideOffset = HiddenOffset;
        return element;
    }

    static T Menu<T>(string name, Transform parent) where T : Menu
    {
        return Obj(name, parent).AddComponent<T>();
    }

    static SelectButton Select(string name, Transform menu, float x, float y, Menu target)
    {
        SelectButton button = Element<SelectButton>(name, menu, x, y);
        button.targetMenu = target;
        return button;
    }

    static ParticleSystem Particle(string name, Transform parent)
    {
        return Obj(name, parent).AddComponent<ParticleSystem>();
    }

    // ---- The Level scene ----

    static void BuildLevel()
    {
        // Cameras: the game world's, the UI's, the results', the particles' and the viewport's.
        GameObject gameCameraObj = Obj("GameCamera", null);
        Camera gameCamera = gameCameraObj.AddComponent<Camera>();
        gameCamera.orthographicSize = 1;
        gameCameraObj.tag = "MainCamera";
        GameObject uiRoot = Obj("UI Root", null);
        uiRoot.layer = UILayer;
        Camera uiCamera = Obj("UICamera", uiRoot.transform).AddComponent<Camera>();
        uiCamera.orthographicSize = Screen.height / 2;
        Camera resultsCamera = Obj("ResultsCamera", uiRoot.transform).AddComponent<Camera>();
        resultsCamera.orthographicSize = Screen.height / 2;
        resultsCamera.enabled = false;
        Camera particleCamera = Obj("ParticleCamera", null).AddComponent<Camera>();
        particleCamera.orthographicSize = 1;
        GameObject viewportObj = Obj("ViewportCamera", uiRoot.transform);
        UIViewport viewport = viewportObj.AddComponent<UIViewport>();
        viewport.sourceCamera = uiCamera;
        viewport.topLeft = Obj("ViewportTopLeft", uiRoot.transform, -256, 400).transform;
        viewport.bottomRight = Obj("ViewportBottomRight", uiRoot.transform, 256, 16).transform;

        // The game world: the level, the scrolling background and the sprites that shake.
        GameObject world = Obj("Game World", null);
        GameObject gameSprites = Obj("GameSprites", world.transform);
        GameObject levelObj = Obj("Level", world.transform);
        Level level = levelObj.AddComponent<Level>();
        GameObject gameObj = Obj("Game", null);
        Game game = gameObj.AddComponent<Game>();

        GameObject backgroundRoot = Obj("BackgroundRoot", world.transform);
        backgroundRoot.AddComponent<ResetToOrigin>();
        GameObject backgroundLayer = Obj("BackgroundLayer", backgroundRoot.transform);
        GameObject backgroundObj = Obj("Background", backgroundLayer.transform);
        backgroundObj.AddComponent<UITiledSprite>().spriteName = "Stars";
        Background background = backgroundObj.AddComponent<Background>();
        background.tileSize = 512;
        GameObject parallax = Obj("StarDust", world.transform);
        Sprite(parallax, "StarDust");

        // The meteor, its tails, glow and the sprites that follow it.
        GameObject meteor = Obj("Meteor", gameSprites.transform, 0, 0, 90);
        Player player = meteor.AddComponent<Player>();
        meteor.AddComponent<SphereCollider>();
        meteor.AddComponent<Rigidbody>();
        Sound(meteor, "Invulnerable", 1, true);
        parallax.AddComponent<ParallaxFollow>().objectToFollow = meteor;
        parallax.GetComponent<ParallaxFollow>().parallaxAmount = 0.1f;
        GameObject tail = Obj("FlameTail", gameSprites.transform);
        Sprite(Obj("FlameTailSprite", tail.transform), "FlameTail");
        GameObject frontTail = Obj("FrontTail", gameSprites.transform);
        Sprite(Obj("FrontTailSprite", frontTail.transform), "FrontTail");
        GameObject glow = Obj("GlowingMeteor", gameSprites.transform, -1500, 0);
        Sprite(glow, "GlowingMeteor");
        GameObject meteorSprite = Obj("MeteorSprite", gameSprites.transform);
        Sprite(meteorSprite, "Meteor");
        meteorSprite.AddComponent<FollowPlayer>();
        GameObject pizzaSprite = Obj("PizzaSprite", gameSprites.transform);
        Sprite(pizzaSprite, "Pizza");
        pizzaSprite.AddComponent<FollowPlayer>().isGourmet = true;
        GameObject earth = Obj("Earth", world.transform, 0, -900);
        Sprite(earth, "Earth");
        earth.AddComponent<EarthSprite>();
        GameObject gourmetEarth = Obj("GourmetEarth", world.transform, 0, -900);
        Sprite(gourmetEarth, "GourmetFace");
        gourmetEarth.AddComponent<EarthSprite>().gourmetFace = true;

        Particles particles = Obj("Particles", null).AddComponent<Particles>();
        particles.meteorForm = Particle("MeteorForm", gameSprites.transform);
        particles.meteorExplode = Particle("MeteorExplode", gameSprites.transform);
        particles.meteorInvincible = Particle("MeteorInvincible", gameSprites.transform);
        particles.meteorTrail = Particle("MeteorTrail", gameSprites.transform);
        particles.meteorSmallHit = Particle("MeteorSmallHit", gameSprites.transform);
        particles.meteorHit = Particle("MeteorHit", gameSprites.transform);
        particles.meteorBigHit = Particle("MeteorBigHit", gameSprites.transform);
        particles.UFOTrail = Particle("UFOTrail", gameSprites.transform);

        GameObject inputObj = Obj("InputManager", null);
        inputObj.AddComponent<InputManager>();
        inputObj.AddComponent<Achievements>();
        Flurry flurry = Obj("Flurry", null).AddComponent<Flurry>();
        flurry.androidAppKey = "ANDROID_APP_KEY";
        flurry.iosAppKey = "IOS_APP_KEY";

        // The HUD.
        Transform hud = Obj("HUD", uiRoot.transform).transform;
        GameObject scoreValueObj = Obj("ScoreValue", hud, -200, 440);
        ScoreValue scoreValue = scoreValueObj.AddComponent<ScoreValue>();
        GameObject sizeValueObj = Obj("SizeValue", hud, 200, 440);
        Label(sizeValueObj, "0");
        SizeValue sizeValue = sizeValueObj.AddComponent<SizeValue>();
        Sprite(Obj("ScoreLabel", hud, -280, 440), "ScoreLabel").gameObject.AddComponent<ScoreLabel>();
        Sprite(Obj("SizeLabel", hud, 120, 440), "SizeLabel").gameObject.AddComponent<SizeLabel>();
        GameObject roundLabel = Obj("InfiniteRoundLabel", hud, 0, 900);
        Label(roundLabel, "");
        roundLabel.AddComponent<InfiniteRoundLabel>();
        GameObject gameOverLabel = Obj("GameOverLabel", hud, 0, 700);
        Sprite(gameOverLabel, "GameOver");
        Box(gameOverLabel, 640, 960).enabled = false;
        Sound(gameOverLabel, "GameOverSound", 1);
        gameOverLabel.AddComponent<GameOverLabel>().level = level;
        GameObject whiteout = Obj("Whiteout", hud);
        Sprite(whiteout, "Whiteout");
        whiteout.AddComponent<Whiteout>();
        StateSpecific pausedBanner = Element<StateSpecific>("PausedBanner", hud, 0, 300, false);
        pausedBanner.desiredState = Game.GameState.Paused;
        pausedBanner.animateShow = true;

        // The menus.
        IntroMenu introMenu = Menu<IntroMenu>("IntroMenu", uiRoot.transform);
        Menu mainMenu = Menu<Menu>("MainMenu", uiRoot.transform);
        Menu pauseMenu = Menu<Menu>("PauseMenu", uiRoot.transform);
        ResultsController results = Menu<ResultsController>("ResultsMenu", uiRoot.transform);
        SettingsMenu settings = Menu<SettingsMenu>("SettingsMenu", uiRoot.transform);
        ControlsSelector controls = Menu<ControlsSelector>("ControlsMenu", uiRoot.transform);
        Menu highScoresMenu = Menu<Menu>("HighScoresMenu", uiRoot.transform);
        CreditsMenu credits = Menu<CreditsMenu>("CreditsMenu", uiRoot.transform);

        GameObject pauseButton = Obj("PauseButton", hud, 280, 440);
        Sprite(pauseButton, "PauseButton");
        Box(pauseButton, 20, 20);
        pauseButton.AddComponent<MinimumColliderSize>();
        Sound(pauseButton, "Click", 0.1f);
        pauseButton.AddComponent<PauseButton>().pausedMenu = pauseMenu;

        introMenu.mainMenu = mainMenu;
        Element<FadeElement>("IntroTitle", introMenu.transform, 0, 250, false);
        ModeButton("IntroPlayButton", introMenu.transform, 0, -200, Game.GameRank.Easy);

        Element<Floaty>("Title", mainMenu.transform, 0, 350, false);
        string[] modes = { "Easy", "Medium", "Masster", "Gourmet", "Infinite", "SuddenDeath" };
        for (int i = 0; i < modes.Length; i++)
        {
            ModeButton(modes[i] + "Button", mainMenu.transform, i % 2 == 0 ? -150 : 150, 150 - 100 * (i / 2),
                       (Game.GameRank)System.Enum.Parse(typeof(Game.GameRank), modes[i]));
        }
        SelectButton mainSettings = Select("SettingsButton", mainMenu.transform, -200, -250, settings);
        SettingsButton settingsButton = mainSettings.gameObject.AddComponent<SettingsButton>();
        settingsButton.settingsMenu = settings.gameObject;
        settingsButton.sprite = mainSettings.GetComponent<UISprite>();
        Select("HighScoresButton", mainMenu.transform, 0, -250, highScoresMenu);
        Select("CreditsButton", mainMenu.transform, 200, -250, credits);
        Element<GooglePlayButton>("LeaderboardsButton", mainMenu.transform, -100, -380).action = GooglePlayButton.GooglePlayAction.ShowLeaderboards;
        Element<GooglePlayButton>("AchievementsButton", mainMenu.transform, 100, -380).action = GooglePlayButton.GooglePlayAction.ShowAchievements;
        Element<GooglePlayToggle>("GooglePlaySign", mainMenu.transform, 0, -440, false);
        Element<GameCenterButton>("GameCenterButton", mainMenu.transform, -100, -380);
        Element<MoreGamesButton>("MoreGamesButton", mainMenu.transform, 100, -380);

        GameObject pauseAnimation = Obj("PauseAnimation", Element<UIElement>("PauseTitle", pauseMenu.transform, 0, 300, false).transform, 0, -100);
        Sprite(pauseAnimation, "PauseAnimation");
        pauseAnimation.AddComponent<PauseAnimation>();
        Element<ResumeButton>("ResumeButton", pauseMenu.transform, 0, 100);
        Element<RestartButton>("RestartButton", pauseMenu.transform, 0, 0);
        Select("PauseSettingsButton", pauseMenu.transform, 0, -100, settings).showWhenPaused = true;
        Element<ReturnToMainMenu>("PauseMainMenuButton", pauseMenu.transform, 0, -200).mainMenu = mainMenu;

        // Results: the ending sprites, casualties and score on a panel, the record badge and buttons.
        results.game = game;
        results.localCamera = resultsCamera;
        Transform panel = Element<UIElement>("ResultsPanel", results.transform, 0, 0, false).transform;
        results.gameOver = Sprite(Obj("GameOverEnding", panel, 0, 250), "GameOverEnding");
        results.singleCasualty = Sprite(Obj("SingleCasualtyEnding", panel, 0, 250), "SingleCasualtyEnding");
        results.cityDestroyed = Sprite(Obj("CityDestroyedEnding", panel, 0, 250), "CityDestroyedEnding");
        results.continentDestroyed = Sprite(Obj("ContinentDestroyedEnding", panel, 0, 250), "ContinentDestroyedEnding");
        results.planetDestroyed = Sprite(Obj("PlanetDestroyedEnding", panel, 0, 250), "PlanetDestroyedEnding");
        results.gourmetGood = Sprite(Obj("GourmetGoodEnding", panel, 0, 250), "GourmetGoodEnding");
        results.gourmetBad = Sprite(Obj("GourmetBadEnding", panel, 0, 250), "GourmetBadEnding");
        results.gourmetDeadly = Sprite(Obj("GourmetDeadlyEnding", panel, 0, 250), "GourmetDeadlyEnding");
        results.casualtiesLabel = Sprite(Obj("CasualtiesLabel", panel, 0, 100), "CasualtiesLabel");
        results.casualtiesValue = Label(Obj("CasualtiesValue", panel, 0, 60), "");
        results.scoreLabel = Label(Obj("ResultsScore", panel, 0, 0), "");
        GameObject continueObj = Obj("ContinueButton", panel, 0, -300);
        Sprite(continueObj, "ContinueButton");
        Box(continueObj, 160, 60);
        ContinueButton continueButton = continueObj.AddComponent<ContinueButton>();
        continueButton.gameCamera = gameCamera;
        continueButton.resultCamera = resultsCamera;
        continueButton.particleCamera = particleCamera;
        continueButton.level = level;
        Element<NewRecord>("NewRecord", results.transform, 0, 0, false).scoreLabel = results.scoreLabel;
        Element<ReplayButton>("ReplayIcon", results.transform, -200, -200, false);
        Element<RestartButton>("ResultsRestartButton", results.transform, -150, -200);
        Element<ReturnToMainMenu>("ResultsMainMenuButton", results.transform, 150, -200).mainMenu = mainMenu;

        // Settings, the control selector with its tutorials, high scores and credits.
        UIElement sensitivity = Element<UIElement>("SensitivityControls", settings.transform, 0, -100, false);
        settings.sensitivityControls = sensitivity;
        GameObject up = Obj("SensitivityUpButton", sensitivity.transform, 100, 0);
        Box(up, 60, 60);
        up.AddComponent<SensitivityButton>().changeValue = 1;
        GameObject down = Obj("SensitivityDownButton", sensitivity.transform, -100, 0);
        Box(down, 60, 60);
        down.AddComponent<SensitivityButton>().changeValue = -1;
        Obj("SensitivityValue", sensitivity.transform).AddComponent<SensitivityLabel>();
        SettingsToggle music = Toggle("MusicToggle", settings.transform, 0, 200, SettingsToggle.SettingsType.MusicToggle);
        SettingsToggle sound = Toggle("SoundToggle", settings.transform, 0, 100, SettingsToggle.SettingsType.SoundToggle);
        Select("ControlsButton", settings.transform, 0, 0, controls);
        SettingsBackButton back = Element<SettingsBackButton>("SettingsBackButton", settings.transform, 0, -300);
        back.targetMenu = mainMenu;
        back.targetMenuIfPaused = pauseMenu;
        back.background = Sprite(Obj("SettingsBackground", back.transform, 0, 300), "SettingsBackground");
        back.backgroundIfPaused = Sprite(Obj("SettingsBackgroundPaused", back.transform, 0, 300), "SettingsBackgroundPaused");

        controls.tiltButton = Toggle("TiltToggle", controls.transform, -200, 300, SettingsToggle.SettingsType.ControlSelector);
        controls.tapButton = Toggle("TapToggle", controls.transform, 0, 300, SettingsToggle.SettingsType.ControlSelector);
        controls.holdButton = Toggle("HoldToggle", controls.transform, 200, 300, SettingsToggle.SettingsType.ControlSelector);
        controls.tiltMenu = Tutorial("TiltTutorial", controls.transform, out controls.moveTilt, out controls.dashTilt);
        controls.tapMenu = Tutorial("TapTutorial", controls.transform, out controls.moveTap, out controls.dashTap);
        controls.holdMenu = Tutorial("HoldTutorial", controls.transform, out controls.moveHold, out controls.dashHold);
        UISpriteAnimation unusedMove, unusedDash;
        controls.thumbstickMenu = Tutorial("ThumbstickTutorial", controls.transform, out unusedMove, out unusedDash);
        Transform titles = Element<UIElement>("ControlsTitles", controls.transform, 0, 0, false).transform;
        controls.moveTitle = Sprite(Obj("MoveTitle", titles, -295, 0), "MoveTitle");
        controls.boostTitle = Sprite(Obj("BoostTitle", titles, 295, 0), "BoostTitle");
        Select("ControlsBackButton", controls.transform, 0, -400, settings);

        HighScores highScores = Obj("HighScores", null).AddComponent<HighScores>();
        Transform scoresPanel = Element<UIElement>("HighScoresPanel", highScoresMenu.transform, 0, 0, false).transform;
        highScores.easyLabel = Label(Obj("EasyHighScore", scoresPanel, 0, 250), "");
        highScores.normalLabel = Label(Obj("NormalHighScore", scoresPanel, 0, 150), "");
        highScores.massterLabel = Label(Obj("MassterHighScore", scoresPanel, 0, 50), "");
        highScores.gourmetLabel = Label(Obj("GourmetHighScore", scoresPanel, 0, -50), "");
        highScores.infiniteLabel = Label(Obj("InfiniteHighScore", scoresPanel, 0, -150), "");
        highScores.suddenDeathLabel = Label(Obj("SuddenDeathHighScore", scoresPanel, 0, -250), "");
        Select("HighScoresBackButton", highScoresMenu.transform, 0, -400, mainMenu);

        Transform creditsPanel = Element<UIElement>("CreditsPanel", credits.transform, 0, 0, false).transform;
        credits.creditsCrawl = Obj("CreditsCrawl", creditsPanel, 0, -275).transform;
        Label(credits.creditsCrawl.gameObject, "CREDITS");
        credits.speed = 60;
        Select("CreditsBackButton", credits.transform, 0, -400, mainMenu);

        // The wiring of the game's own objects.
        game.gameSprites = gameSprites;
        game.titleMusic = Clip("TitleMusic", 120);
        game.gameMusic = Clip("GameMusic", 90);
        game.gameMusicGourmet = Clip("GameMusicGourmet", 90);
        game.gameMusicInfinite = Clip("GameMusicInfinite", 90);
        game.gameMusicSuddenDeath = Clip("GameMusicSuddenDeath", 90);
        game.resultsMusic = Clip("ResultsMusic", 60);
        game.introMenu = introMenu;
        game.mainMenu = mainMenu;
        game.pauseMenu = pauseMenu;
        game.resultsMenu = results;
        game.particles = particles;

        level.gameCamera = gameCamera;
        level.game = game;
        level.player = player;
        level.background = background;
        level.gameSprites = gameSprites;
        level.pointsLabelPrefab = BuildPrefabs();

        player.level = level;
        player.background = background;
        player.scoreValue = scoreValue;
        player.sizeValue = sizeValue;
        player.dashingSound = Clip("Dash", 0.3f);
        player.deathSound = Clip("Death", 1);
        player.glowingMeteor = glow;
        player.particles = particles;
        player.pointsLabelPrefab = level.pointsLabelPrefab;
    }

    /// <summary>A mode button draws its sprite on a child, which floats away with it.</summary>
    static void ModeButton(string name, Transform menu, float x, float y, Game.GameRank mode)
    {
        ModesButton button = Element<ModesButton>(name, menu, x, y);
        button.gameMode = mode;
        Sprite(Obj(name + "Sprite", button.transform), name);
    }

    static SettingsToggle Toggle(string name, Transform menu, float x, float y, SettingsToggle.SettingsType type)
    {
        SettingsToggle toggle = Element<SettingsToggle>(name, menu, x, y);
        toggle.type = type;
        toggle.onSprite = Sprite(Obj(name + "On", toggle.transform), name + "On");
        toggle.offSprite = Sprite(Obj(name + "Off", toggle.transform), name + "Off");
        return toggle;
    }

    static Menu Tutorial(string name, Transform parent, out UISpriteAnimation move, out UISpriteAnimation dash)
    {
        Menu menu = Menu<Menu>(name, parent);
        move = Element<UIElement>(name + "Move", menu.transform, -295, -120, false).gameObject.AddComponent<UISpriteAnimation>();
        dash = Element<UIElement>(name + "Dash", menu.transform, 295, -120, false).gameObject.AddComponent<UISpriteAnimation>();
        return menu;
    }

    // ---- Prefabs ----

    static GameObject Prefab(string name, string sprite, float scaleX, float scaleY)
    {
        GameObject go = Obj(name, null);
        go.transform.localScale = new Vector3(scaleX, scaleY, 1);
        if (sprite != null) { Sprite(go, sprite); }
        return go;
    }

    static GameObject Collidable<T>(string name, float scale, float soundSeconds = 1) where T : AbstractCollidables
    {
        GameObject go = Prefab(name, name, scale, scale);
        go.AddComponent<SphereCollider>();
        Sound(go, name + "Sound", soundSeconds);
        go.AddComponent<T>();
        Resources.Register(name, go);
        return go;
    }

    /// <summary>Registers the prefabs the scripts load by name; returns the points label.</summary>
    static GameObject BuildPrefabs()
    {
        Collidable<Asteroid>("Asteroid", 90);
        Collidable<BlackHole>("BlackHole", 200).GetComponent<Collider>().isTrigger = true;
        GameObject ufo = Collidable<Ufo>("UFO", 150);
        ufo.GetComponent<Ufo>().loopSound = Sound(Obj("UFOLoop", ufo.transform), "UFOLoop", 2, true);
        ufo.GetComponent<Ufo>().crashSound = Sound(Obj("UFOCrash", ufo.transform), "UFOCrash", 1);
        Collidable<Mine>("Mine", 80);
        GameObject missile = Collidable<Missile>("Missile", 40);
        missile.transform.localScale = new Vector3(40, 120, 1);
        Collidable<Satellite>("Satellite", 200);
        Collidable<Debris>("Debris", 200);
        Collidable<WeirdAsteroid>("WeirdAsteroid", 90);
        Collidable<MiniDebris>("SmallDebris", 50);
        Collidable<SmallMissile>("SmallMissile", 100);
        Collidable<Topping>("Anchovy", 70).GetComponent<Topping>().collectibleType = AbstractCollidables.CollectibleType.Anchovy;
        Collidable<Topping>("BellPepper", 70).GetComponent<Topping>().collectibleType = AbstractCollidables.CollectibleType.BellPepper;
        Collidable<Topping>("Mushroom", 70).GetComponent<Topping>().collectibleType = AbstractCollidables.CollectibleType.Mushroom;
        Collidable<Topping>("Pepperoni", 70).GetComponent<Topping>().collectibleType = AbstractCollidables.CollectibleType.Pepperoni;

        GameObject explosion = Prefab("Explosion", "Explosion", 120, 120);
        Sound(explosion, "ExplosionSound", 0.5f, false, true);
        explosion.AddComponent<SelfDestruct>().lifespan = 0.5f;
        Resources.Register("Explosion", explosion);
        Resources.Register("MissileAlert", Prefab("MissileAlert", "MissileAlert", 60, 60));
        Resources.Register("Tip", Prefab("Tip", "CollectionTip", 1, 1));
        Constellation("FishConstellation", AbstractCollidables.CollectibleType.Anchovy);
        Constellation("MushroomConstellation", AbstractCollidables.CollectibleType.Mushroom);
        Constellation("PepperoniConstellation", AbstractCollidables.CollectibleType.Pepperoni);
        Constellation("BellpepperConstellation", AbstractCollidables.CollectibleType.BellPepper);

        GameObject suckedIn = Prefab("SuckedIn", "MeteorPiece", 20, 20);
        suckedIn.AddComponent<SuckedIn>();
        Resources.Register("SuckedIn", suckedIn);

        GameObject pointsLabel = Prefab("PointsLabel", null, 1, 1);
        Label(pointsLabel, "");
        pointsLabel.AddComponent<PointsLabel>();
        Resources.Register("PointsLabel", pointsLabel);
        return pointsLabel;
    }

    static void Constellation(string name, AbstractCollidables.CollectibleType type)
    {
        GameObject go = Prefab(name, null, 1, 1);
        BackgroundConstellation constellation = go.AddComponent<BackgroundConstellation>();
        constellation.solidSprite = Sprite(Obj(name + "Solid", go.transform), name + "Solid");
        constellation.starSprite = Sprite(Obj(name + "Stars", go.transform), name + "Stars");
        constellation.Type = type;
        Sound(go, "ConstellationSound", 1);
        Resources.Register(name, go);
    }
}
