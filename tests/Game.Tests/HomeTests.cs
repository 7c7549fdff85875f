/*
 * Most tests load the home, drive it with "click" and "press" commands, and read the result back
 * from PlayerPrefs, the active scene and which objects are active. Shop prices show only as coin
 * totals before and after a buy: the special rocket and weapon bought here cost 10500 and each
 * special hover 9500. Saved indexes are zero-based while object names are one-based, so a saved
 * rocketIndex of 2 shows Rocket3. A scene change through a loading screen needs a short wait
 * before the target scene is active.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// The home ("GameStart"), its shops, the loading screens, the model viewer and the examples
/// (shared/JOBS.md, jobs 11 to 14 and 17 to 20).
/// </summary>
public class HomeTests : GameTest
{
    [Fact]
    public void The_home_shows_the_saved_coins_plays_music_sets_the_volume_and_plays_the_run()
    {
        // A total that no default would give shows the label is read from SavedCoins.
        PlayerPrefs.SetInt("SavedCoins", 1234);
        Load("GameStart");

        Assert.Equal("1234", Text("CoinText"));
        Assert.True(Obj("Music").GetComponent<AudioSource>().isPlaying);
        // The value is read back from the mixer's exposed "volume" parameter, so -20 in must come
        // out as -20.
        Do("click SettingsMenu.SetVolume -20");
        float volume;
        Assert.True(Object.FindObjectOfType<SettingsMenu>().audioMixer.GetFloat("volume", out volume));
        Assert.Equal(-20f, volume);

        Do("press PlayButton");
        Assert.Equal("Game - Bug", ActiveScene);
        // Pressing play also saves deathHappened as 1 on its way into the run scene.
        Assert.Equal(1, PlayerPrefs.GetInt("deathHappened"));
    }

    [Fact]
    public void The_rocket_shop_previews_and_selects_a_rocket_and_goes_home_through_the_loading_screen()
    {
        Load("GameStart");
        Assert.True(Active("Rocket1"));

        // Previewing only swaps the shown model; rocketIndex is written by OnButtonSelected alone.
        Do("click RocketSale.RocketActive3");
        Assert.True(Active("Rocket3"));
        Assert.True(Active("RocketButton3"));
        Assert.False(Active("Rocket1"));
        // Selecting 2 picks the same rocket as the Rocket3 preview, which is why Rocket3 is still
        // shown after coming back home.
        Do("click RocketSale.OnButtonSelected 2");
        Assert.Equal(2, PlayerPrefs.GetInt("rocketIndex"));
        Assert.Contains("Selected", Obj("RocketAnim").GetComponent<Animator>().Triggers);

        // Leaving goes through Preloader_Home, which needs about 0.2 s before it loads GameStart.
        Do("click RocketSale.SwitchScene");
        Assert.Equal("Preloader_Home", ActiveScene);
        Do("wait 0.2");
        Assert.Equal("GameStart", ActiveScene);
        Assert.True(Active("Rocket3"));
    }

    [Fact]
    public void A_bought_special_rocket_is_the_rocket_the_run_flies_and_the_hover_stays()
    {
        // 12000 coins minus the 10500 price leaves the 1500 checked below.
        PlayerPrefs.SetInt("SavedCoins", 12000);
        // A saved hover choice, to show that buying a rocket leaves it alone.
        PlayerPrefs.SetInt("hoverIndex", 2);
        Load("GameStart");

        // One click buys the rocket, removes its lock and selects it as index 3.
        Do("click RocketSale.specialRocket1 3");
        Assert.Equal(1500, PlayerPrefs.GetInt("SavedCoins"));
        Assert.Equal(1, PlayerPrefs.GetInt("specialRocket1Bought"));
        Assert.False(Active("RocketLock1"));
        Assert.Equal(3, PlayerPrefs.GetInt("rocketIndex"));
        Assert.Equal(2, PlayerPrefs.GetInt("hoverIndex"));

        StartRun();
        // rocketIndex 3 appears as ChoiceRocket4 and, once the fly pickup is taken, is flown as
        // Rocket4 instead of Rocket2.
        Assert.True(Active("ChoiceRocket4"));
        PutAhead("PowerUp_Fly", 3f);
        Do("wait 0.5");
        Assert.True(Active("Rocket4"));
        Assert.False(Active("Rocket2"));
    }

    [Fact]
    public void A_special_rocket_without_the_coins_opens_the_dialogue_and_an_owned_one_is_chosen_free()
    {
        // 9000 is below the 10500 a special rocket costs, so the buy is refused.
        PlayerPrefs.SetInt("SavedCoins", 9000);
        Load("GameStart");

        Do("click RocketSale.specialRocket2 4");
        Assert.True(Active("RocketCoinsFinishDialogue"));
        Assert.Equal(9000, PlayerPrefs.GetInt("SavedCoins"));
        // GetInt gives 0 for a missing key, so 0 means nothing was selected.
        Assert.Equal(0, PlayerPrefs.GetInt("rocketIndex"));

        // Setting the flag and reloading shows the lock state is read from PlayerPrefs when the
        // home loads.
        PlayerPrefs.SetInt("specialRocket2Bought", 1);
        Load("GameStart");
        Assert.False(Active("RocketLock2"));
        Do("click RocketSale.specialRocket2 4");
        Assert.Equal(9000, PlayerPrefs.GetInt("SavedCoins"));
        Assert.Equal(4, PlayerPrefs.GetInt("rocketIndex"));
    }

    [Fact]
    public void The_weapon_shop_is_reached_through_its_loading_screen_and_sells_its_weapons()
    {
        PlayerPrefs.SetInt("SavedCoins", 10500);
        Load("GameStart");

        Do("press WeaponsButton");
        // Fetched before the wait because Obj searches only loaded scenes, and the loading scene
        // is gone once WeaponSelection is active.
        Slider slider = Obj("WeaponsSlider").GetComponent<Slider>();
        Do("wait 0.2");
        Assert.Equal(1f, slider.value);
        Assert.Equal("WeaponSelection", ActiveScene);
        Assert.True(Active("Weapon1"));

        Do("click RocketSaleW.RocketActive6");
        Assert.True(Active("Weapon6"));
        Assert.False(Active("Weapon1"));
        Do("click RocketSaleW.OnButtonSelected 4");
        Assert.Equal(4, PlayerPrefs.GetInt("weaponIndex"));
        Assert.False(Active("WeaponLock5"));
        // The weapon shop reuses the rocket shop's method names: specialRocket1 with index 5 buys
        // the first special weapon for 10500, leaving 0 coins.
        Do("click RocketSaleW.specialRocket1 5");
        Assert.Equal(0, PlayerPrefs.GetInt("SavedCoins"));
        Assert.Equal(1, PlayerPrefs.GetInt("specialweapon1Bought"));
        Assert.False(Active("WeaponLock3"));
        Assert.Equal(5, PlayerPrefs.GetInt("weaponIndex"));
        // With no coins left, the second special weapon opens the dialogue and the index stays at
        // 5.
        Do("click RocketSaleW.specialWeapon2 6");
        Assert.True(Active("WeaponCoinsFinishDialogue"));
        Assert.Equal(5, PlayerPrefs.GetInt("weaponIndex"));

        Do("click RocketSaleW.SwitchScene");
        Assert.Equal("Preloader_Home", ActiveScene);
    }

    [Fact]
    public void The_hover_shop_previews_selects_and_buys_hovers_with_the_bridge()
    {
        // 10000 covers one 9500 special hover but not a second.
        PlayerPrefs.SetInt("SavedCoins", 10000);
        Load("GameStart");
        Assert.True(Active("Hover1"));
        Assert.False(Active("HoverBridge"));
        Assert.False(GameManager.Instance.isGameStarted);

        // Previewing hover 4 brings up the bridge, which Hover1 does not show.
        Do("click HoverCarSelection.HoverActive4");
        Assert.True(Active("Hover4"));
        Assert.False(Active("Hover1"));
        Assert.True(Active("HoverBridge"));
        Do("click HoverCarSelection.specialHover1 3");
        Assert.Equal(500, PlayerPrefs.GetInt("SavedCoins"));
        Assert.Equal(3, PlayerPrefs.GetInt("hoverIndex"));
        Assert.False(Active("HoverLock1"));
        Do("click HoverCarSelection.specialHover2 4");
        Assert.True(Active("HoverCoinsFinishDialogue"));
        Assert.Equal(3, PlayerPrefs.GetInt("hoverIndex"));
        Do("click HoverCarSelection.OnButtonSelected 1");
        Assert.Equal(1, PlayerPrefs.GetInt("hoverIndex"));
        Assert.Contains("Selected", Obj("HoverAnim").GetComponent<Animator>().Triggers);

        Do("click HoverCarSelection.SwitchScene");
        Assert.Equal("Preloader_Home", ActiveScene);
    }

    [Fact]
    public void A_saved_bridge_hover_shows_the_bridge_and_a_bought_special_hover_is_paid_once()
    {
        // 19000 covers the 9500 special exactly twice, so a second charge would leave 0 instead of
        // 9500.
        PlayerPrefs.SetInt("SavedCoins", 19000);
        // A saved hoverIndex of 3 shows Hover4 and its bridge as soon as the home loads.
        PlayerPrefs.SetInt("hoverIndex", 3);
        Load("GameStart");
        Assert.True(Active("Hover4"));
        Assert.True(Active("HoverBridge"));

        Do("click HoverCarSelection.specialHover2 4");
        Assert.Equal(9500, PlayerPrefs.GetInt("SavedCoins"));
        Assert.False(Active("HoverLock2"));
        // A second click on the owned special charges nothing and only selects index 4.
        Do("click HoverCarSelection.specialHover2 4");
        Assert.Equal(9500, PlayerPrefs.GetInt("SavedCoins"));
        Assert.Equal(4, PlayerPrefs.GetInt("hoverIndex"));
    }

    [Fact]
    public void The_selection_menu_shows_prices_and_unlocks_an_item_the_coins_cover()
    {
        // 250 coins cover the 100 shown as item 2's price.
        PlayerPrefs.SetInt("SavedCoins", 250);
        Load("GameStart");
        Assert.False(Active("ShopItemButton1Price"));
        Assert.Equal("100", Text("ShopItemButton2Price"));

        Do("click SelectionMenu.selectionMenu 3");
        Assert.True(Active("ShopItem1"));
        Assert.True(Active("ShopItemButton4Price"));

        // Switches the shown item to ShopItem2 and hides ShopItemButton3's price.
        Do("click SelectionMenu.selectionMenu 2");
        Assert.True(Active("ShopItem2"));
        Assert.False(Active("ShopItem1"));
        Assert.False(Active("ShopItemButton3Price"));
    }

    [Fact]
    public void The_shop_menu_makes_a_button_per_sprite_that_shows_a_character_or_loads_a_level()
    {
        Load("GameStart");
        Assert.True(Active("ShopPlayer2"));
        // The menu builds one button per sprite, two here.
        Assert.Equal(2, Obj("ShopButtons").GetComponentsInChildren<Button>().Length);

        // The second button shows ShopPlayer4 in place of ShopPlayer2.
        Do("press ShopButtons 1");
        Assert.True(Active("ShopPlayer4"));
        Assert.False(Active("ShopPlayer2"));

        // Moves the model off the camera's axis so the turn can be measured.
        Obj("Model1").transform.position = new Vector3(3, 0, 4);
        Do("click ShopMenu.LookAtMenu Model1");
        Transform camera = Obj("Main Camera").transform;
        Vector3 toModel = (Obj("Model1").transform.position - camera.position).normalized;
        // The camera's forward vector and the unit vector towards the model must differ by under
        // 0.01.
        Assert.True(Vector3.Distance(camera.forward, toModel) < 0.01f);

        Do("press LevelButtons 0");
        Assert.Equal("Game - Bug", ActiveScene);
    }

    [Fact]
    public void The_home_loading_screen_fills_its_slider_then_loads_build_index_0()
    {
        Load("Preloader_Home");
        Slider slider = Obj("Slider").GetComponent<Slider>();
        var values = new List<float>();
        // Samples the slider once a frame until the scene changes, capped at 20 frames so a stuck
        // loader fails instead of looping.
        while (ActiveScene == "Preloader_Home" && values.Count < 20)
        {
            values.Add(slider.value);
            Host.Frame(1f / 60f);
        }

        Assert.Equal("GameStart", ActiveScene);
        // More than two samples shows the fill took several frames rather than one.
        Assert.True(values.Count > 2);
        Assert.Equal(1f, slider.value);
        // Sorting must return the samples unchanged, so the fill never goes down.
        Assert.Equal(values.OrderBy(v => v), values);
    }

    [Fact]
    public void The_model_viewer_shows_one_model_at_a_time_with_a_button_per_model()
    {
        Load("GameStart");
        Assert.True(Active("Model1"));
        Assert.False(Active("Model2"));
        Assert.Equal(3, Obj("ShowModelUi").GetComponentsInChildren<ShowModelButton>().Length);

        // Button index 2 shows Model3 and hides the other two.
        Do("press ShowModelUi 2");

        Assert.True(Active("Model3"));
        Assert.False(Active("Model1"));
        Assert.False(Active("Model2"));
    }

    [Fact]
    public void The_examples_step_next_and_previous_clamped_at_the_ends_with_a_one_based_number()
    {
        Load("GameStart");

        // Stepping back from the first example stays at 1, the lower clamp.
        Do("click ZenvoFen.UIManager.ChangeExample false");
        Assert.Equal("1", Text("ExampleText"));
        // Three steps forward from 1 would reach 4, so ending at 3 shows the upper clamp.
        Do("click ZenvoFen.UIManager.ChangeExample true", "click ZenvoFen.UIManager.ChangeExample true",
            "click ZenvoFen.UIManager.ChangeExample true");
        Assert.Equal("3", Text("ExampleText"));
        Assert.True(Active("Example3"));
        Do("click ZenvoFen.UIManager.ChangeExample false");
        Assert.Equal("2", Text("ExampleText"));
        Assert.True(Active("Example2"));
        Assert.False(Active("Example3"));
        Assert.False(Active("Example1"));
    }
}
