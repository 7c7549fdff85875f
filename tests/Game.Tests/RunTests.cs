/*
 * Each test starts a run, usually through StartRun's play button, moves objects into the runner's
 * lane with PutAhead, advances time with "wait" or single 60 Hz frames, and checks object
 * activity, Animator triggers, UI text, PlayerPrefs and the recorded ad requests. The runner
 * covers about 30 units a second, so a pickup put 3 units ahead is taken within a fraction of a
 * second. The base class resets the static power-up and mover flags, so a test can assert them
 * without an earlier test's values.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// The run ("Game - Bug"): start, steering, coins, power-ups, crash, relive, traffic, track and the
/// chosen models (shared/JOBS.md, jobs 1 to 10).
/// </summary>
public class RunTests : GameTest
{
    [Fact]
    public void StartRunning_hides_the_start_menu_and_scores_with_time()
    {
        PlayerMotor runner = StartRun();

        Assert.False(Active("StartMenu"));
        Assert.True(Active("PauseButton"));
        Assert.Contains("Show", Obj("GameCanvas").GetComponent<Animator>().Triggers);
        // Starting the run requests the banner ad.
        Assert.Contains("banner banner", Advertisement.Requests);
        Assert.True(Object.FindObjectOfType<CameraMotor>().IsMoving);
        Assert.True(Game.isGameStarted);

        Host.Run(2f);

        // 55 to 65 units in 2 s is about 30 units a second.
        Assert.InRange(runner.transform.position.z, 55f, 65f);
        Assert.Equal("6", Text("ScoreText"));
    }

    [Fact]
    public void Swipes_move_one_lane_at_a_time_and_stop_at_the_edge_lanes()
    {
        PlayerMotor runner = StartRun();

        Do("swipe left", "wait 0.5");
        // Lanes sit 2.5 apart around x 0; a second left swipe from -2.5 stays there, so the edge
        // lane holds.
        Assert.Equal(-2.5f, runner.transform.position.x, 2);
        Do("swipe left", "wait 0.5");
        Assert.Equal(-2.5f, runner.transform.position.x, 2);
        // Two right swipes from the left lane cross the middle to 2.5.
        Do("swipe right", "swipe right", "wait 0.5");
        Assert.Equal(2.5f, runner.transform.position.x, 2);

        // The cameras follow the runner down the track.
        float z = runner.transform.position.z;
        // Both cameras trail the runner by 4 to 6 units.
        Assert.InRange(Obj("Main Camera").transform.position.z, z - 6f, z - 4f);
        Assert.InRange(Obj("FollowPlayer").transform.position.z, z - 6f, z - 4f);
    }

    [Fact]
    public void Swipe_up_jumps_and_lands_and_swipe_down_slides_for_a_second()
    {
        PlayerMotor runner = StartRun();
        CharacterController controller = runner.GetComponent<CharacterController>();

        Do("swipe up", "wait 0.3");
        // 0.3 s after the swipe the runner is above 0.5 and off the ground.
        Assert.True(runner.transform.position.y > 0.5f);
        Assert.False(runner.grounded);
        Do("wait 1.5");
        // By 1.8 s it is back below 0.2 and grounded.
        Assert.True(runner.transform.position.y < 0.2f);
        Assert.True(runner.grounded);

        Do("swipe down");
        // Sliding halves the controller height to 1.
        Assert.Equal(1f, controller.height);
        Assert.True(runner.GetComponent<Animator>().GetBool("Sliding"));
        Do("wait 1.1");
        // Just over a second later height and center are back to 2 and 1.
        Assert.Equal(2f, controller.height);
        Assert.Equal(1f, controller.center.y);
    }

    [Fact]
    public void Running_through_coins_counts_them_and_hides_them()
    {
        StartRun();
        // CoinRotation turns a coin by itself, with Test's spin off.
        Transform coin = Obj("Coin4").transform;
        // With Test's spin off, a change of rotation within one frame can only come from
        // CoinRotation.
        coin.GetComponent<Test>().enabled = false;
        Quaternion turn = coin.rotation;
        Host.Frame(1f / 60f);
        Assert.NotEqual(turn, coin.rotation);

        // In 1.2 s the runner passes the three coins in its lane.
        Do("wait 1.2");

        Assert.Equal("3", Text("CoinText"));
        // A taken coin is destroyed, not just hidden, so it is gone from the scene's objects.
        Assert.DoesNotContain(Host.AllObjects, o => o.name == "Coin1");
        Assert.True(Obj("coinsound").GetComponent<AudioSource>().isPlaying);
        // The food pickup on the way is taken too and plays the power pickup sound.
        Assert.False(Active("FoodPickUp"));
        Assert.True(Obj("powerPickUpSound").GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void The_magnet_pulls_a_coin_from_another_lane_to_the_runner()
    {
        StartRun();
        GameObject coin = Obj("Coin1");
        // Moves the coin one lane right, out of the runner's path.
        coin.transform.position += new Vector3(2.5f, 0, 0);
        PutAhead("PowerUp_Magnet", 3f);
        Do("wait 0.3");
        Assert.True(PowerUp_Magnet.isMagnet);
        Assert.True(Active("MagnetHelmet"));

        Do("wait 1");

        // The pulled coin ends up inactive and is counted, giving 3 with the two in the lane.
        Assert.False(coin.activeSelf);
        Assert.Equal("3", Text("CoinText"));
    }

    [Theory]
    [InlineData("PowerUp_Speed", "speedPUSpeed", "speedPUSpeed", 10f, 10f)]
    [InlineData("PowerUp_Magnet", "speedPUMagnet", "MagnetHelmet", 10f, 10f)]
    [InlineData("PowerUp_Fly", "speedPURocket", "Rocket2", 10f, 10f)]
    [InlineData("PowerUp_Jet", "speedPURocket", "Rocket1", 10f, 10f)]
    [InlineData("PowerUp_AutoPilot", "speedPUHover", "Hover2", 5f, 8f)]
    [InlineData("PowerUpSkate", "speedPUHover", "Hover1", 5f, 8f)]
    [InlineData("Power_Up_Bird", "Burger", "Burger", 5f, 3.5f)]
    public void A_power_up_runs_its_countdown_then_everything_ends(string pickup, string icon, string shown, float multiplier, float length)
    {
        StartRun();
        PutAhead(pickup, 3f);

        Do("wait 0.5");
        Assert.False(Active(pickup));
        Assert.True(Active(icon));
        Assert.True(Active(shown));
        // Each pickup sets its own score modifier; the base value, checked at the end, is 3.
        Assert.Equal(multiplier, Game.modifierScore);

        // Flying ends in the air, so allow for the fall.
        Do("wait " + (length + 1.5f));
        Assert.False(Active(icon));
        Assert.False(Active(shown));
        Assert.Equal(3f, Game.modifierScore);
    }

    [Fact]
    public void Fly_lifts_the_runner_and_fills_the_rocket_bar_down()
    {
        PlayerMotor runner = StartRun();
        PutAhead("PowerUp_Fly", 3f);

        Do("wait 5");

        // Five seconds in, the runner flies at about y 7.5.
        Assert.Equal(7.5f, runner.transform.position.y, 1);
        // Half of the 10 s rocket time is used, so the bar sits near 0.5.
        Assert.InRange(Obj("timerBar1Rocket").GetComponent<UnityEngine.UI.Image>().fillAmount, 0.45f, 0.6f);
        Assert.True(runner.IsFlying);
    }

    [Fact]
    public void A_pickup_taken_in_flight_still_lets_the_camera_come_back_down()
    {
        PlayerMotor runner = StartRun();
        CameraMotor camera = Object.FindObjectOfType<CameraMotor>();
        Vector3 groundOffset = camera.offset;
        PutAhead("PowerUp_Fly", 3f);
        Do("wait 3");
        // PutAhead keeps the target's own height, so the magnet is placed from the full runner
        // position to sit at flight height.
        Obj("PowerUp_Magnet").transform.position = runner.transform.position + new Vector3(0, 0, 3);
        Do("wait 0.5");
        Assert.True(PowerUp_Magnet.isMagnet);

        // 13.5 s after the fly pickup the rocket has ended, and the offset must match the one read
        // before flying.
        Do("wait 10");
        Assert.False(Active("speedPURocket"));
        Assert.Equal(groundOffset, camera.offset);
    }

    [Fact]
    public void A_coin_upgrade_costs_7500_and_the_next_run_uses_the_longer_length()
    {
        PlayerPrefs.SetInt("SavedCoins", 8000);
        Load("Game - Bug");

        // 8000 minus 7500 leaves 500, and the rocket length is saved as 16.
        Do("click PowerUpManager.DoubleDurationRocket");
        Assert.Equal(500, PlayerPrefs.GetInt("SavedCoins"));
        Assert.Equal(16, PlayerPrefs.GetInt("powerupLengthCounterRocket"));

        // 500 coins do not cover a second upgrade: the dialogue opens and the hover length stays
        // 8.
        Do("click PowerUpManager.DoubleDurationHover");
        Assert.True(Active("CoinsFinishDialogue"));
        Assert.Equal(500, PlayerPrefs.GetInt("SavedCoins"));
        Assert.Equal(8, PlayerPrefs.GetInt("powerupLengthCounterHover"));

        StartRun();
        PutAhead("PowerUp_Fly", 3f);
        // At 12 s the 16 s rocket is still on, past the 10 s of a default rocket; by 17 s it has
        // ended.
        Do("wait 12");
        Assert.True(Active("speedPURocket"));
        Do("wait 5");
        Assert.False(Active("speedPURocket"));
    }

    [Fact]
    public void A_crash_saves_the_coins_and_counts_down_to_the_death_menu()
    {
        PlayerPrefs.SetInt("SavedCoins", 100);
        PlayerMotor runner = StartRun();
        // Runs 1.2 s first so the three coins are taken before the crash.
        Do("wait 1.2");
        PutAhead("Obstacle", 3f);
        Do("wait 0.3");

        Assert.True(Game.IsDead);
        Assert.False(Game.isGameStarted);
        Assert.False(runner.isRunning);
        Assert.Contains("Death", runner.GetComponent<Animator>().Triggers);
        Assert.Contains("banner hide", Advertisement.Requests);
        // The 100 saved plus the run's 3 coins gives 103, saved at the crash.
        Assert.Equal(103, PlayerPrefs.GetInt("SavedCoins"));
        Assert.True(Active("ReviveMenu"));
        Assert.False(Active("DeathMenu"));

        // The countdown starts at 5: 3 s later it shows 2, and 5.5 s after the crash the death
        // menu replaces the revive menu.
        Do("wait 3");
        Assert.Equal("2", Text("TimeDisplay"));
        Do("wait 2.5");
        Assert.False(Active("ReviveMenu"));
        Assert.True(Active("DeathMenu"));
        Assert.True(Active("GoodRunPanel"));
        Assert.True(Active("MBPanel"));
        Assert.True(Active("GiftBoxPanel"));
        Assert.Contains("show video", Advertisement.Requests);

        Do("press HomeButton");
        // Going home from the death menu requests a rewarded video as well.
        Assert.Contains("show rewardedVideo", Advertisement.Requests);
        Assert.Equal("GameStart", ActiveScene);
    }

    [Fact]
    public void A_worse_run_dies_without_the_good_run_panel()
    {
        // A best score of 1000 cannot be beaten by a run that crashes at once.
        PlayerPrefs.SetInt("BestScore", 1000);
        StartRun();
        PutAhead("Obstacle", 3f);

        // 6 s covers the 5 s countdown.
        Do("wait 6");

        Assert.True(Active("DeathMenu"));
        Assert.False(Active("GoodRunPanel"));
        Assert.Equal(1000, PlayerPrefs.GetInt("BestScore"));
    }

    [Fact]
    public void The_paid_relive_is_refused_unpaid_and_once_paid_the_run_goes_on_and_can_end_again()
    {
        PlayerMotor runner = StartRun();
        Do("wait 1.2");
        PutAhead("Obstacle", 3f);
        Do("wait 1");

        // Moves the obstacle 2000 units on so the relived runner does not hit it again.
        PutAhead("Obstacle", 2000f);
        // Clicking the relive without payment leaves the runner dead and no gems saved.
        Do("click IAPManager.Buy35GemsRelive");
        Assert.True(Game.IsDead);
        Assert.True(Active("ReviveMenu"));
        Assert.Equal(0, PlayerPrefs.GetInt("SavedGems"));

        // Paying gems30 after the relive click both saves 30 gems and brings the runner back.
        UnityEngine.Purchasing.UnityPurchasing.PayForTest("gems30");
        Do("wait 0.1");
        Assert.Equal(30, PlayerPrefs.GetInt("SavedGems"));
        Assert.False(Game.IsDead);
        Assert.False(Active("ReviveMenu"));
        Assert.True(runner.isRunning);
        Assert.True(Active("ReliveEffect"));
        // The relived runner is put back in the middle lane.
        Assert.Equal(0f, runner.transform.position.x);
        Do("wait 5");
        Assert.True(Game.isGameStarted);

        // The relive clears the crash, so a hover taken now shows.
        PutAhead("PowerUp_AutoPilot", 3f);
        Do("wait 0.5");
        Assert.Contains("Hover", runner.GetComponent<Animator>().Triggers);
        // 9 s lets the 8 s hover run out before the next crash.
        Do("wait 9");

        // The second death counts down again from the start and saves no coin twice.
        PutAhead("Barricade", 3f);
        Do("wait 0.3");
        Assert.True(Game.IsDead);
        Assert.Contains("Death2", runner.GetComponent<Animator>().Triggers);
        Assert.True(Active("ReviveMenu"));
        Assert.Equal("5", Text("TimeDisplay"));
        // Saved coins equal the coins on screen, so the first crash's coins were not added twice.
        Assert.Equal(int.Parse(Text("CoinText")), PlayerPrefs.GetInt("SavedCoins"));
        Do("wait 5.5");
        Assert.True(Active("DeathMenu"));
    }

    [Fact]
    public void Triggers_start_the_trains_and_buses_which_drive_then_hide()
    {
        StartRun();
        Vector3 trainStart = Obj("TrainMove_Fast").transform.position;
        Vector3 busStart = Obj("Bus_Move_Slow").transform.position;

        // TriggerTrain, passed at about 3 s, starts ActivateTrain's train: it reaches Starter, then
        // hides five seconds after it started.
        Do("wait 2");
        Transform activateTrain = Obj("ActivateTrain").transform;
        Vector3 activateTrainStart = activateTrain.position;
        int frames = 0;
        // Waits up to 120 frames for the train to start moving, so the timings below count from
        // its start, not from the trigger.
        while (activateTrain.position == activateTrainStart && frames++ < 120)
        {
            Host.Frame(1f / 60f);
        }
        Do("wait 1");
        Assert.Equal(Obj("Starter").transform.position, activateTrain.position);
        // 4.9 s after starting it is still shown; at 5.1 s it is hidden.
        Do("wait 3.9");
        Assert.True(Active("ActivateTrain"));
        Do("wait 0.2");
        Assert.False(Active("ActivateTrain"));

        // Passing the triggers also sets all four static mover flags.
        Assert.True(TrainMove_Fast.MoveTrainFast);
        Assert.True(TrainMove_Slow.MoveTrainSlow);
        Assert.True(Bus_Move_fast.MoveBus);
        Assert.True(Bus_Move_Slow.MoveBusSlow);

        Do("wait 6");
        Assert.NotEqual(trainStart, Obj("TrainMove_Fast").transform.position);
        Assert.NotEqual(busStart, Obj("Bus_Move_Slow").transform.position);
        // 19 s later both movers have driven off and hidden themselves.
        Do("wait 13");
        Assert.False(Active("TrainMove_Fast"));
        Assert.False(Active("Bus_Move_Slow"));
    }

    [Theory]
    [InlineData("TrainMove_Fast")]
    [InlineData("Bus_Move_fast")]
    [InlineData("Bus_Move_Slow")]
    public void A_started_mover_drives_on_to_each_waypoint_as_it_arrives(string mover)
    {
        StartRun();
        Transform moving = Obj(mover).transform;
        Vector3 last = Obj(mover + " Bumper3").transform.position;

        // All three waypoints lie back along its lane: it never turns until the last one.
        float z = moving.position.z;
        // At most 1200 frames, 20 s, until it sits exactly on the last waypoint; its z must never
        // grow on the way.
        for (int frame = 0; frame < 60 * 20 && moving.position != last; frame++)
        {
            Host.Frame(1f / 60f);
            Assert.True(moving.position.z <= z);
            z = moving.position.z;
        }
        Assert.Equal(last, moving.position);
        Do("wait 0.5");
        // Half a second after the last waypoint it moves forward past it, so it has turned.
        Assert.True(moving.position.z > last.z);
    }

    [Fact]
    public void Props_animate_and_sound_as_the_runner_passes()
    {
        PlayerMotor runner = StartRun();
        // 13 s carries the runner past every prop trigger checked below.
        Do("wait 13");

        Assert.Contains("Move", Obj("Train").GetComponent<Animator>().Triggers);
        Assert.Contains("MoveCar", Obj("AnimCar").GetComponent<Animator>().Triggers);
        Assert.Contains("Move", Obj("AnimBus").GetComponent<Animator>().Triggers);
        Assert.Contains("OpenHatch", Obj("Hatch").GetComponent<Animator>().Triggers);
        Assert.Contains("UpPole", Obj("Pole").GetComponent<Animator>().Triggers);
        Assert.True(Obj("hatchSound").GetComponent<AudioSource>().isPlaying);
        Assert.Contains("CloseToll", Obj("Toll").GetComponent<Animator>().Triggers);
        Assert.True(Obj("TollSound").GetComponent<AudioSource>().isPlaying);
        Assert.True(Obj("TriggerBirdFly").GetComponent<TriggerBirdFly>().MoveBus);
        Assert.True(runner.isRunning);

        // Near the runner of a started game, the light flickers, every 0.1 to 0.5 s.
        Do("wait 1");
        Light light = Obj("FlickeringLight").GetComponent<Light>();
        int toggles = 0;
        // 120 frames are 2 s; a toggle every 0.1 to 0.5 s gives 4 to 20, and the lower bound of 3
        // leaves room for a partial interval.
        for (int frame = 0; frame < 120; frame++)
        {
            bool wasEnabled = light.enabled;
            Host.Frame(1f / 60f);
            toggles += light.enabled != wasEnabled ? 1 : 0;
        }
        Assert.InRange(toggles, 3, 20);
    }

    [Fact]
    public void A_Vehicle_touch_tells_the_camera_and_a_JetEffect_touch_plays_the_death_effect()
    {
        StartRun();
        CameraMotor camera = Object.FindObjectOfType<CameraMotor>();
        PutAhead("Vehicle", 3f);
        bool onVehicle = false;
        for (int frame = 0; frame < 20; frame++)
        {
            Host.Frame(1f / 60f);
            // onVechicle is ORed over 20 frames since it may be set only while touching.
            onVehicle |= camera.onVechicle;
        }
        Assert.True(onVehicle);

        PutAhead("JetEffect", 3f);

        Do("wait 0.3");

        Assert.True(Active("DeathEffect"));
        Assert.True(Obj("DeathEffect").GetComponent<ParticleSystem>().isPlaying);
        // The death effect plays without killing the runner.
        Assert.False(Game.IsDead);
    }

    [Fact]
    public void Each_spawner_gets_a_piece_of_its_type_at_its_place()
    {
        Load("Game - Bug");

        // Checked on the pieces spawned when the scene loads, before any run.
        foreach (PieceSpawner spawner in Object.FindObjectsOfType<PieceSpawner>())
        {
            Piece piece = spawner.GetComponentInChildren<Piece>();
            Assert.Equal(spawner.type, piece.type);
            Assert.Equal(spawner.transform.position, piece.transform.position);
        }
    }

    [Fact]
    public void A_piece_the_runner_has_passed_goes_back_to_the_pool_and_is_handed_out_again()
    {
        StartRun();
        Piece piece = Obj("PieceSpawner roadjump").GetComponentInChildren<Piece>();

        // After 2.5 s the runner has passed this piece.
        Do("wait 2.5");

        Assert.False(piece.gameObject.activeSelf);
        // The pool hands back the same inactive piece for these arguments.
        Assert.Same(piece, LevelManager.Instance.GetPiece(PieceType.roadjump, 0));
        piece.gameObject.SetActive(true);
        // Once it is active again the pool gives another piece, so only inactive pieces are
        // reused.
        Assert.NotSame(piece, LevelManager.Instance.GetPiece(PieceType.roadjump, 0));
    }

    [Fact]
    public void A_list_with_one_prefab_always_gives_that_variant()
    {
        Load("Game - Bug");
        PieceSpawner spawner = Obj("PieceSpawner roadjump").GetComponent<PieceSpawner>();

        for (int i = 0; i < 10; i++)
        {
            // Ten spawns on a spawner whose list holds one prefab.
            spawner.Spawn();
        }

        foreach (Piece piece in spawner.GetComponentsInChildren<Piece>())
        {
            Assert.Equal(0, piece.visualIndex);
        }
    }

    [Fact]
    public void The_run_shows_the_saved_character_and_rocket()
    {
        // Zero-based indexes: player 2 and rocket 1 appear as the objects numbered 3 and 2.
        PlayerPrefs.SetInt("playerIndex", 2);
        PlayerPrefs.SetInt("rocketIndex", 1);

        Load("Game - Bug");

        Assert.True(Active("Move3"));
        Assert.False(Active("Move2"));
        Assert.True(Active("ChoicePlayer3"));
        Assert.False(Active("ChoicePlayer2"));
        Assert.True(Active("ChoiceRocket2"));
        Assert.True(Active("DeadPlayer3"));
        Assert.False(Active("DeadPlayer2"));
    }
}
