// The game's start doing the engine's part: the objects of each scene, built when the scene loads.
// In Unity they come from the scene files; here each scene is one short builder over the real
// classes, with plain objects (blank, no art) in the Inspector fields the scripts read.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds each scene's objects when the scene finishes loading and hands them to the game scripts'
/// public fields. Each builder creates its objects with Obj or Host.Prefab and then wires fields.
/// Objects are created in order, because Awake follows creation order; where a script finds another
/// object itself, the builder gives that object the name or tag it is found by.
/// </summary>
public static class Scenes
{
    /// <summary>The build list: build index -> scene name.</summary>
    public static readonly string[] Build = { "GameStart", "Game - Bug", "Preloader_Home", "WeaponSelection" };

    /// <summary>
    /// Sets the build list and builds each scene's objects as it loads. Safe to call again (after
    /// Host.Reset, say): the handler is never subscribed twice.
    /// </summary>
    public static void Install()
    {
        // Build is passed in its own order, so a scene's build index is its position in the array:
        // GameStart is 0 and WeaponSelection is 3. Commands.LoadScene checks names against this
        // same array before it loads.
        Host.SetBuildScenes(Build);
        // Removing a handler that was never added does nothing on a C# event, so this line is
        // harmless on the first call and stops a second subscription on later calls.
        SceneManager.sceneLoaded -= OnSceneLoaded;
        SceneManager.sceneLoaded += OnSceneLoaded;
    }

    /// <summary>
    /// The mode is not read, so an additive load builds the same objects as a single one. A name
    /// outside the four cases builds nothing.
    /// </summary>
    static void OnSceneLoaded(Scene scene, LoadSceneMode mode)
    {
        switch (scene.name)
        {
            case "GameStart": BuildHome(); break;
            case "Game - Bug": BuildRun(); break;
            case "Preloader_Home": BuildPreloaderHome(); break;
            case "WeaponSelection": BuildWeaponSelection(); break;
        }
    }

    // ---------------------------------------------------------------- "GameStart", the home

    static void BuildHome()
    {
        Obj("GameManager").AddComponent<GameManager>();

        // Saved coins, and play: loads the run.
        var toggle = Obj("ToggleScene").AddComponent<ToggleScene>();
        toggle.coinText = TextObj("CoinText");
        // The listener holds this ToggleScene instance, so a press calls play on it directly.
        // Commands' press finds the button by the name PlayButton and invokes onClick.
        Obj("PlayButton").AddComponent<Button>().onClick.AddListener(() => toggle.play());

        var music = Obj("Music");
        music.AddComponent<AudioSource>();
        music.AddComponent<OtherSceneMusic>();
        Obj("SettingsMenu").AddComponent<SettingsMenu>().audioMixer = new AudioMixer("volume");

        // Weapons: the button shows the loading screen, whose Preloader_Weapons loads "WeaponSelection".
        var loading = Off(Obj("WeaponsLoading"));
        // The loading object is already inactive here, so under Unity's rules Preloader_Weapons
        // gets no Awake or Start until the WeaponsButton listener switches the object on.
        var weapons = loading.AddComponent<Preloader_Weapons>();
        weapons.loadingScreenObj = loading;
        // The slider is a child of the loading object, so it is hidden and shown along with it.
        weapons.slider = Obj("WeaponsSlider", loading).AddComponent<Slider>();
        Obj("WeaponsButton").AddComponent<Button>().onClick.AddListener(() => loading.SetActive(true));

        // Rocket shop.
        var rockets = Obj("RocketSale").AddComponent<RocketSale>();
        // Many names the entries from 1, here Rocket1 to Rocket5 under the shop. Models and
        // buttons start inactive, and the locks start active.
        rockets.Rockets = Many("Rocket", 5, rockets.gameObject, false);
        rockets.Buttons = Many("RocketButton", 5, rockets.gameObject, false);
        rockets.Lock = Many("RocketLock", 2, rockets.gameObject, true);
        // Off returns its argument, so one line creates the object, hides it and assigns the
        // field.
        rockets.Dialogue = Off(Obj("RocketSaleDialogue", rockets.gameObject));
        rockets.RocketDialogue = Off(Obj("RocketDialogue", rockets.gameObject));
        rockets.ShopCoinText = TextObj("RocketShopCoinText", rockets.gameObject);
        rockets.Anim1 = Obj("RocketAnim", rockets.gameObject).AddComponent<Animator>();
        rockets.CoinsFinishDialogue = Off(Obj("RocketCoinsFinishDialogue", rockets.gameObject));

        // Hover shop.
        var hovers = Obj("HoverCarSelection").AddComponent<HoverCarSelection>();
        hovers.Hovers = Many("Hover", 5, hovers.gameObject, false);
        hovers.Buttons = Many("HoverButton", 5, hovers.gameObject, false);
        hovers.Lock = Many("HoverLock", 2, hovers.gameObject, true);
        hovers.Dialogue = Off(Obj("HoverSaleDialogue", hovers.gameObject));
        hovers.HoverDialogue = Off(Obj("HoverDialogue", hovers.gameObject));
        hovers.ShopCoinText = TextObj("HoverShopCoinText", hovers.gameObject);
        hovers.Anim1 = Obj("HoverAnim", hovers.gameObject).AddComponent<Animator>();
        hovers.HoverBridge = Off(Obj("HoverBridge", hovers.gameObject));
        hovers.CoinsFinishDialogue = Off(Obj("HoverCoinsFinishDialogue", hovers.gameObject));

        // Character shop, and the store behind the paid buttons.
        var players = Obj("PlayerSelection");
        // Ten locks, PlayerLock1 to PlayerLock10, all active under PlayerSelection.
        players.AddComponent<PlayerSelection>().Lock = Many("PlayerLock", 10, players, true);
        Obj("IAPManager").AddComponent<IAPManager>();

        // Items unlocked by coins: each item and each button has two children, the 2nd with a price.
        var selection = Obj("SelectionMenu").AddComponent<SelectionMenu>();
        // Items gives each of ShopItem1 to ShopItem4 a Model child and a Price Text child. The
        // button container gets five entries.
        selection.shopContainer = Items("ShopContainer", "ShopItem", 4);
        selection.shopbuttonContainer = Items("ShopButtonContainer", "ShopItemButton", 5);
        selection.ItemPrices = new List<int> { 0, 100, 200, 300, 400 };

        // A button per sprite of Resources/Levels (loads that scene) and Resources/Player.
        var shop = Obj("ShopMenu").AddComponent<ShopMenu>();
        // The button prefabs come from Host.Prefab rather than Obj. Each gets an Image and a
        // Button.
        shop.levelButtonPrefab = ButtonPrefab("LevelButton");
        shop.levelButtonContainer = Obj("LevelButtons", shop.gameObject);
        shop.shopButtonPrefab = ButtonPrefab("ShopButton");
        shop.shopButtonContainer = Obj("ShopButtons", shop.gameObject);
        shop.players = Many("ShopPlayer", 5, shop.gameObject, false);
        // At returns the object, so placing and tagging chain together. The MainCamera tag is what
        // Camera.main looks for.
        var camera = Obj("Main Camera").At(0, 1, -10);
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();

        // Model viewer: the controller first, as ShowModelUi's Start reads its models.
        var models = Obj("ShowModelController");
        models.AddComponent<ShowModelController>();
        Many("Model", 3, models, true);
        var modelUi = Obj("ShowModelUi").AddComponent<ShowModelUi>();
        // AddComponent returns the ShowModelButton, which is the type the private field holds.
        // GetField returns null if the field is renamed, and the SetValue call on that null then
        // throws while the scene is being built.
        var modelButton = ButtonPrefab("ShowModelButton").AddComponent<ShowModelButton>();
        typeof(ShowModelUi).GetField("buttonPrefab", BindingFlags.NonPublic | BindingFlags.Instance)
            .SetValue(modelUi, modelButton);

        var examples = Obj("UIManager").AddComponent<ZenvoFen.UIManager>();
        // Three active objects, Example1 to Example3, plus a Text, all under UIManager.
        examples.examples = Many("Example", 3, examples.gameObject, true);
        examples.txt = TextObj("ExampleText", examples.gameObject);
    }

    // ---------------------------------------------------------------- "Game - Bug", the run

    const int Runners = 15;
    const float Left = -2.5f, Right = 2.5f;

    static void BuildRun()
    {
        // Awake order is creation order: the input first, then PlayerActivation, whose Awake
        // switches on the saved runner before MagnetTrigger and the movers look it up by name.
        Obj("MobileInput").AddComponent<MobileInput>();
        // Players is filled only after all fifteen runners exist, but this object is created
        // before them so that it wakes first.
        var activation = Obj("PlayerActivation").AddComponent<PlayerActivation>();

        var runners = new GameObject[Runners];
        var motors = new PlayerMotor[Runners];
        for (int i = 0; i < Runners; i++)
        {
            // Runners are named Move1 to Move15. DeadPlayerChoice below gets the same count.
            runners[i] = Obj("Move" + (i + 1));
            runners[i].tag = "Player";
            // Unity's default CharacterController height is 2. With its centre 1 above the origin,
            // the body spans y 0 to 2 while the origin stands on the ground's top at y 0.
            runners[i].AddComponent<CharacterController>().center = new Vector3(0, 1, 0);
            runners[i].AddComponent<Animator>();
            motors[i] = runners[i].AddComponent<PlayerMotor>();
            // The runner is switched off only after its components are added, so all fifteen start
            // inactive.
            runners[i].SetActive(false);
        }
        activation.Players = runners;

        // The ground: one solid box whose top is y = 0, from z = -50 to z = 5000.
        Box(Obj("Ground").At(0, -0.5f, 2475), 20, 1, 5050, false);

        var camera = Obj("Main Camera").At(0, 5, -10);
        camera.tag = "MainCamera";
        var cameraView = camera.AddComponent<Camera>();
        // Transforms keeps index order, so CameraMotor and FollowPlayer get all fifteen runners,
        // with Move1 at index 0.
        camera.AddComponent<CameraMotor>().lookAt = Transforms(runners);
        camera.AddComponent<ZenvoFen.CameraControl>();
        Obj("FollowPlayer").AddComponent<FollowPlayer>().lookAt = Transforms(runners);

        // HUD, menus and the revive / death flow.
        var canvas = Obj("GameCanvas");
        var canvasAnimator = canvas.AddComponent<Animator>();
        var canvasRelive = canvas.AddComponent<Relive>();
        // The PlayButton listener looks up PlayerMotor at press time. FindObjectOfType returns
        // only active objects, so it reaches the runner that has been switched on. With none
        // active it gets null, and the exception is printed and kept through Commands.Safely.
        var startMenu = Obj("StartMenu", canvas);
        Obj("PlayButton", startMenu).AddComponent<Button>().onClick
            .AddListener(() => Object.FindObjectOfType<PlayerMotor>().StartRunning());
        // One hidden pause button, shared by the Timer and every PlayerMotor.
        var pauseButton = Off(Obj("PauseButton", canvas));
        var scoreMenu = Obj("ScoreMenu", canvas);
        var timeDisplay = TextObj("TimeDisplay", canvas);
        var reviveMenu = Off(Obj("ReviveMenu", canvas));
        var reviveTimer = Obj("ReviveTimer", reviveMenu);
        reviveTimer.AddComponent<Image>();
        // The Timer lives on ReviveTimer beside its Image, inside the hidden ReviveMenu.
        var timer = reviveTimer.AddComponent<Timer>();
        var deathMenu = Off(Obj("DeathMenu", canvas));
        // A second Relive, separate from the one on the canvas. HomeButton calls SceneAfterDeath
        // on this one, while GameManager.relive gets the canvas's.
        var deathRelive = deathMenu.AddComponent<Relive>();
        Obj("HomeButton", deathMenu).AddComponent<Button>().onClick
            .AddListener(() => deathRelive.SceneAfterDeath());
        timer.deathMenu = deathMenu;
        timer.reviveMenu = reviveMenu;
        timer.timeDisplay = timeDisplay;
        timer.ScoreMenu = scoreMenu;
        timer.pauseButton = pauseButton;

        var game = Obj("GameManager").AddComponent<GameManager>();
        game.scoreText = TextObj("ScoreText", scoreMenu);
        game.coinText = TextObj("CoinText", scoreMenu);
        game.reviveMenu = reviveMenu;
        // The same Timer instance that the revive menu holds.
        game.reviveTimer = timer;
        game.relive = canvasRelive;
        // The three panels are children of DeathMenu and start hidden, so they show only when both
        // they and the menu are active.
        game.goodRunPanel = Off(Obj("GoodRunPanel", deathMenu));
        game.mbPanel = Off(Obj("MBPanel", deathMenu));
        game.giftBoxPanel = Off(Obj("GiftBoxPanel", deathMenu));

        // What every runner carries: rockets, hovers, birds, bus stands, helmet, burger, effects.
        var props = Obj("Props");
        // Props are built once under one parent. The motor loop below gives every runner
        // references to these same objects, not copies.
        var rockets = Many("Rocket", 5, props, false);
        var hovers = Many("Hover", 5, props, false);
        var birds = Many("Bird", 4, props, false);
        var busStands = Many("BusStand", 4, props, false);
        var magnetHelmet = Off(Obj("MagnetHelmet", props));
        var burger = Off(Obj("Burger", props));
        var reliveEffect = Off(Obj("ReliveEffect", props)).AddComponent<ParticleSystem>();
        var powerUpEffect = Off(Obj("PowerUpEffect", props)).AddComponent<ParticleSystem>();
        var deathEffect = Off(Obj("DeathEffect", props)).AddComponent<ParticleSystem>();
        var powerUpRepeater = Off(Obj("PowerUpRepeater", props)).AddComponent<ParticleSystem>();
        foreach (var motor in motors)
        {
            motor.Rockets = rockets;
            motor.Hovers = hovers;
            motor.Birds = birds;
            motor.BusStand = busStands;
            motor.MagnetHelmet = magnetHelmet;
            motor.Burger = burger;
            motor.ReliveEffect = reliveEffect;
            motor.PowerUpEffect = powerUpEffect;
            motor.DeathEffect = deathEffect;
            motor.PowerUpRepeater = powerUpRepeater;
            // An empty array rather than null, so the field holds no spawn points.
            motor.spawnPoints = new Transform[0];
            motor.camera1 = cameraView;
            motor.gameCanvas = canvasAnimator;
            motor.startMenu = startMenu;
            motor.pauseButton = pauseButton;
        }

        // Each AudioSource on its own child named after the field.
        var audio = Obj("AudioManager").AddComponent<AudioManager>();
        // GetFields with no flags returns public fields only. Each AudioSource-typed one gets a
        // child named after it, for example a field named jump gets a child jump. Fields of other
        // types are left unset.
        foreach (var field in typeof(AudioManager).GetFields())
        {
            if (field.FieldType == typeof(AudioSource))
            {
                field.SetValue(audio, Obj(field.Name, audio.gameObject).AddComponent<AudioSource>());
            }
        }

        // Power-up bars and icons, named after their fields.
        var powerUps = Obj("PowerUpManager").AddComponent<PowerUpManager>();
        var hud = powerUps.gameObject;
        // Each bar is an Image on a child named after its field.
        powerUps.timerBar1Rocket = Obj("timerBar1Rocket", hud).AddComponent<Image>();
        powerUps.timerBar2Hover = Obj("timerBar2Hover", hud).AddComponent<Image>();
        powerUps.timerBar3Speed = Obj("timerBar3Speed", hud).AddComponent<Image>();
        powerUps.timerBar4Bird = Obj("timerBar4Bird", hud).AddComponent<Image>();
        powerUps.timerBar5Magnet = Obj("timerBar5Magnet", hud).AddComponent<Image>();
        powerUps.speedPURocket = Off(Obj("speedPURocket", hud));
        powerUps.speedPUMagnet = Off(Obj("speedPUMagnet", hud));
        powerUps.speedPUHover = Off(Obj("speedPUHover", hud));
        powerUps.speedPUBird = Off(Obj("speedPUBird", hud));
        powerUps.speedPUSpeed = Off(Obj("speedPUSpeed", hud));
        powerUps.CoinsFinishDialogue = Off(Obj("CoinsFinishDialogue", hud));

        // The run scene has its own IAPManager, separate from the home scene's.
        Obj("UnityAdManager").AddComponent<UnityAdManager>();
        Obj("IAPManager").AddComponent<IAPManager>();

        // Collectibles: trigger boxes spanning y 0..2, so a running runner passes through them. The
        // second row of coins comes after the magnet.
        float[] coinsAt = { 15, 17, 19, 115, 117, 119 };
        // Six coins in the middle lane. With Pickup's 1 deep box, each spans z from 0.5 before to
        // 0.5 after its value, so 15, 17 and 19 leave gaps of 1.
        for (int i = 0; i < coinsAt.Length; i++)
        {
            var coin = Pickup("Coin" + (i + 1), 0, coinsAt[i]);
            var spin = coin.AddComponent<Animator>();
            coin.AddComponent<Coin>();
            coin.AddComponent<CoinRotation>();
            // CoinSpark gets the same Animator that the coin spins with.
            coin.AddComponent<CoinSpark>().anim1 = spin;
            coin.AddComponent<MagnetTrigger>();
            // Every coin gets its own child named Spark, so six objects share that name. Named
            // prefers an active one.
            coin.AddComponent<Test>().Spark = Obj("Spark", coin);
        }
        var food = Pickup("FoodPickUp", 0, 30);
        food.AddComponent<FoodPickUp>().Spark = Obj("Spark", food);

        // One pickup of each power-up, in the side lanes from z = 60, 40 apart.
        Pickup("PowerUp_Speed", Left, 60).AddComponent<PowerUp_Speed>().Action1_Speed = true;
        // Left is -2.5 and Right is 2.5, so the pickups alternate sides at z 60, 100, 140, 180,
        // 220 and 260, with the bird at Right 300.
        Pickup("PowerUp_Magnet", Right, 100).AddComponent<PowerUp_Magnet>().Action3_Magnet = true;
        var fly = Pickup("PowerUp_Fly", Left, 140).AddComponent<PowerUp_Fly>();
        fly.Action4_Fly = true;
        // Fly and jet set powerupLength to 10. The other power-ups keep whatever their class sets.
        fly.powerupLength = 10;
        // The coin planes are top-level and hidden, not children of the pickups.
        fly.CoinLinePlane = Off(Obj("FlyCoinLinePlane"));
        var jet = Pickup("PowerUp_Jet", Right, 180).AddComponent<PowerUp_Jet>();
        jet.Action8_Jet = true;
        jet.powerupLength = 10;
        jet.CoinLinePlane = Off(Obj("JetCoinLinePlane"));
        Pickup("PowerUp_AutoPilot", Left, 220).AddComponent<PowerUp_AutoPilot>().Action5_SurferBoard = true;
        Pickup("PowerUpSkate", Right, 260).AddComponent<PowerUpSkate>().Action7_Skate = true;
        Pickup("Power_Up_Bird", Right, 300).AddComponent<Power_Up_Bird>().Action6_Bird = true;

        // Solid boxes the runner hits, by tag; safe spawners for the relive.
        Block("Vehicle", Right, 200);
        Block("JetEffect", Right, 250);
        Block("Barricade", Left, 300);
        Block("Obstacle", 0, 650);
        // Eleven spawners at z 0, 100 and on up to 1000, each with a name and tag spelled alike.
        for (int z = 0; z <= 1000; z += 100)
        {
            Obj("SafeSpawnner").At(0, 0, z).tag = "SafeSpawnner";
        }

        // Traffic: two wide triggers start the trains and buses, which drive to their waypoints.
        Trigger("TriggerTrain", 90).AddComponent<TriggerTrain>();
        Trigger("TriggerBus", 140).AddComponent<TriggerBus>();
        var fastTrain = Mover("TrainMove_Fast", Right, 450).AddComponent<TrainMove_Fast>();
        // Bumpers for TrainMove_Fast at z 450 sit at z 425, 400 and 375 in the same lane.
        fastTrain.Bumper = Bumpers(fastTrain);
        var slowTrain = Mover("TrainMove_Slow", Left, 470).AddComponent<TrainMove_Slow>();
        slowTrain.Bumper = Bumpers(slowTrain);
        var fastBus = Mover("Bus_Move_fast", Right, 500).AddComponent<Bus_Move_fast>();
        fastBus.Bumper = Bumpers(fastBus);
        var slowBus = Mover("Bus_Move_Slow", Left, 520).AddComponent<Bus_Move_Slow>();
        slowBus.Bumper = Bumpers(slowBus);

        // Props that animate, sound or flicker as the runner comes.
        Obj("Player");
        var bird = Trigger("TriggerBirdFly", 380).AddComponent<TriggerBirdFly>();
        bird.Bumper = Bumpers(bird);
        Obj("Starter").At(8, 0, 650);
        Obj("ActivateTrain").At(8, 0, 700).AddComponent<ActivateTrain>();
        var train = Obj("Train").At(8, 0, 350);
        train.AddComponent<Animator>();
        train.AddComponent<Train>();
        var animBus = Trigger("AnimBusTriggers", 320).AddComponent<AnimBusTriggers>();
        // The bus and car stand at x 8 and -8, beyond the lanes, 10 past the trigger at 320.
        animBus.anim1 = Obj("AnimBus").At(8, 0, 330).AddComponent<Animator>();
        animBus.anim2 = Obj("AnimCar").At(-8, 0, 330).AddComponent<Animator>();
        var hatch = Trigger("TriggerHatch", 340).AddComponent<TriggerHatch>();
        hatch.anim1 = Obj("Hatch").At(8, 0, 345).AddComponent<Animator>();
        hatch.anim2 = Obj("Pole").At(-8, 0, 345).AddComponent<Animator>();
        var toll = Trigger("TriggerToll", 360).AddComponent<TriggerToll>();
        toll.anim = Obj("Toll").At(0, 4, 365).AddComponent<Animator>();
        var light = Obj("FlickeringLight").At(6, 4, 420);
        light.AddComponent<Light>();
        // FlickeringLight goes on the same object as the Light it follows.
        light.AddComponent<FlickeringLight>();

        // Track pieces: a prefab of each type, drawn from LevelManager's pool by the spawners.
        var level = Obj("LevelManager").AddComponent<LevelManager>();
        // PieceLists holds 24 names, and index i is cast to PieceType i. This holds only while
        // both stay in the same order. GetField returns null for a name LevelManager lacks, and
        // SetValue then throws.
        for (int type = 0; type < PieceLists.Length; type++)
        {
            var prefabs = new List<Piece> { PiecePrefab((PieceType)type, 0) };
            typeof(LevelManager).GetField(PieceLists[type]).SetValue(level, prefabs);
        }
        // coinsline ends with two prefabs, visual index 0 from the loop and 1 here.
        level.coinsline.Add(PiecePrefab(PieceType.coinline, 1));
        // Three spawners in the left lane at z 40, 80 and 120, named for example PieceSpawner
        // roadjump.
        Spawner(PieceType.roadjump, 40);
        Spawner(PieceType.coinline, 80);
        Spawner(PieceType.train, 120);

        // The chosen character and rocket, as models.
        var choice = Obj("ChoiceUpdater").AddComponent<ChoiceUpdater>();
        choice.Players = Many("ChoicePlayer", 4, choice.gameObject, false);
        choice.Rockets = Many("ChoiceRocket", 5, choice.gameObject, false);
        choice.Hovers = Many("ChoiceHover", 5, choice.gameObject, false);
        var dead = Obj("DeadPlayerChoice").AddComponent<DeadPlayerChoice>();
        // Runners is 15, so there is one DeadPlayer per runner, DeadPlayer1 to DeadPlayer15, all
        // inactive.
        dead.Players = Many("DeadPlayer", Runners, dead.gameObject, false);
    }

    // ---------------------------------------------------------------- loading screen and weapon shop

    static void BuildPreloaderHome()
    {
        var preloader = Obj("Preloader").AddComponent<Preloader>();
        // The Slider is a child of Preloader and is named Slider.
        preloader.slider = Obj("Slider", preloader.gameObject).AddComponent<Slider>();
    }

    static void BuildWeaponSelection()
    {
        var weapons = Obj("RocketSaleW").AddComponent<RocketSaleW>();
        var shop = weapons.gameObject;
        // Seven each of weapons, buttons and locks. The locks start active, and so does every lock
        // in the home shops.
        weapons.Rockets = Many("Weapon", 7, shop, false);
        weapons.Buttons = Many("WeaponButton", 7, shop, false);
        weapons.Lock = Many("WeaponLock", 7, shop, true);
        weapons.Dialogue = Off(Obj("WeaponSaleDialogue", shop));
        weapons.RocketDialogue = Off(Obj("WeaponDialogue", shop));
        weapons.ShopCoinText = TextObj("WeaponShopCoinText", shop);
        weapons.Anim1 = Obj("WeaponAnim", shop).AddComponent<Animator>();
        weapons.CoinsFinishDialogue = Off(Obj("WeaponCoinsFinishDialogue", shop));
    }

    // ---------------------------------------------------------------- helpers

    static GameObject Obj(string name, GameObject parent = null)
    {
        var go = new GameObject(name);
        if (parent != null)
        {
            // Passing false keeps the child's local transform, so it starts at the parent's
            // origin. At then sets the world position.
            go.transform.SetParent(parent.transform, false);
        }
        return go;
    }

    /// <summary>
    /// An extension method, allowed because Scenes is a static class. It sets the world position,
    /// not the local one, and returns the object for chaining.
    /// </summary>
    static GameObject At(this GameObject go, float x, float y, float z)
    {
        go.transform.position = new Vector3(x, y, z);
        return go;
    }

    static GameObject Off(GameObject go)
    {
        go.SetActive(false);
        return go;
    }

    /// <summary>prefix1 .. prefixN under parent.</summary>
    static GameObject[] Many(string prefix, int count, GameObject parent, bool active)
    {
        var objects = new GameObject[count];
        for (int i = 0; i < count; i++)
        {
            objects[i] = Obj(prefix + (i + 1), parent);
            // Activation is set after parenting. An object under an inactive parent stays inactive
            // in the hierarchy even when active is true.
            objects[i].SetActive(active);
        }
        return objects;
    }

    static Transform[] Transforms(GameObject[] objects)
    {
        var transforms = new Transform[objects.Length];
        for (int i = 0; i < objects.Length; i++)
        {
            // Index i of the result is the transform of objects[i].
            transforms[i] = objects[i].transform;
        }
        return transforms;
    }

    static Text TextObj(string name, GameObject parent = null)
    {
        return Obj(name, parent).AddComponent<Text>();
    }

    static BoxCollider Box(GameObject go, float x, float y, float z, bool trigger)
    {
        var box = go.AddComponent<BoxCollider>();
        // Size is in local units about the object's position, so a depth of 5050 at z 2475 spans
        // -50 to 5000.
        box.size = new Vector3(x, y, z);
        box.isTrigger = trigger;
        return box;
    }

    /// <summary>A trigger box of (1,2,1) standing on the ground in a lane.</summary>
    static GameObject Pickup(string name, float x, float z)
    {
        // Centre y 1 with height 2 spans y 0 to 2, standing on the ground's top.
        return Box(Obj(name).At(x, 1, z), 1, 2, 1, true).gameObject;
    }

    /// <summary>A solid (2,3,1) box standing on the ground in a lane, tagged and named alike.</summary>
    static void Block(string tag, float x, float z)
    {
        // Centre y 1.5 with height 3 spans y 0 to 3. The tag string is also the name.
        Box(Obj(tag).At(x, 1.5f, z), 2, 3, 1, false).gameObject.tag = tag;
    }

    /// <summary>A trigger box across the whole track (20 wide, 4 high, 1 deep).</summary>
    static GameObject Trigger(string name, float z)
    {
        // Centre y 2 with height 4 spans y 0 to 4, and x runs from -10 to 10.
        return Box(Obj(name).At(0, 2, z), 20, 4, 1, true).gameObject;
    }

    /// <summary>A train or bus in a lane, with its child "Start" trigger.</summary>
    static GameObject Mover(string name, float x, float z)
    {
        var mover = Obj(name).At(x, 0, z);
        // At sets a world position, so Start sits at the mover's spot 1 higher. That is local (0,
        // 1, 0).
        Box(Obj("Start", mover).At(x, 1, z), 1, 2, 1, true);
        return mover;
    }

    /// <summary>Three waypoints back along the mover's lane, 25 apart.</summary>
    static Transform[] Bumpers(Component mover)
    {
        Vector3 from = mover.transform.position;
        var bumpers = new Transform[3];
        for (int i = 0; i < bumpers.Length; i++)
        {
            // Bumpers are top-level objects named for example TrainMove_Fast Bumper1, at 25, 50
            // and 75 behind the mover.
            bumpers[i] = Obj(mover.name + " Bumper" + (i + 1)).At(from.x, 0, from.z - 25 * (i + 1)).transform;
        }
        return bumpers;
    }

    /// <summary>Container children, each with two children: the 2nd holds the price Text.</summary>
    static Transform Items(string name, string prefix, int count)
    {
        var container = Obj(name);
        foreach (var item in Many(prefix, count, container, true))
        {
            Obj(item.name + "Model", item);
            // The Price Text is added second, making it the item's second child.
            TextObj(item.name + "Price", item);
        }
        return container.transform;
    }

    static GameObject ButtonPrefab(string name)
    {
        // The Image is added before the Button on the same object.
        var prefab = Host.Prefab(name);
        prefab.AddComponent<Image>();
        prefab.AddComponent<Button>();
        return prefab;
    }

    /// <summary>LevelManager's prefab lists, in PieceType's order.</summary>
    static readonly string[] PieceLists =
    {
        "roadjumps", "roadslides", "trains", "roadramps", "cars", "buses", "railjumps", "railramps",
        "railslides", "trains4", "trains2", "trainsslow", "trainsfast", "coinsline", "coinsleftcurve",
        "coinsrightcurve", "coinslinearc", "flickeringstrain", "busesslow", "busesfast", "buses4",
        "busesfallers", "coneshurdle", "fooditems",
    };

    static Piece PiecePrefab(PieceType type, int visualIndex)
    {
        // The enum's name makes the prefab's name, for example coinline with index 1 gives
        // coinline 1.
        var piece = Host.Prefab(type + " " + visualIndex).AddComponent<Piece>();
        piece.type = type;
        piece.visualIndex = visualIndex;
        return piece;
    }

    static void Spawner(PieceType type, float z)
    {
        // Spawners stand in the left lane, at x -2.5.
        Obj("PieceSpawner " + type).At(Left, 0, z).AddComponent<PieceSpawner>().type = type;
    }
}
