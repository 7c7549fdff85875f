/*
 * Each test sets coins, loads the home, and either clicks a buy method or completes a payment with
 * UnityPurchasing.PayForTest, then checks PlayerPrefs and the lock objects. A click alone grants
 * nothing; the grant arrives with the paid product, named by its product ID.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

/// <summary>
/// Paid purchases through IAPManager and the store stand-in, and the character shop they unlock
/// (shared/JOBS.md, jobs 15 and 16; the paid relive is in RunTests).
/// </summary>
public class PurchaseTests : GameTest
{
    [Fact]
    public void Unpaid_buys_grant_nothing()
    {
        PlayerPrefs.SetInt("SavedCoins", 50);
        Load("GameStart");

        // Every buy here is only clicked and never paid, including the vault and a special player
        // bought with coins.
        Do("click IAPManager.Buy750000Coins", "click IAPManager.Buy750Gems", "click IAPManager.BuyUpgrade1",
            "click IAPManager.BuyPlayer3", "click GameManager.buyVaultOfCoins", "click PlayerSelection.specialPlayer2 6");

        Assert.Equal(50, PlayerPrefs.GetInt("SavedCoins"));
        // HasKey rather than GetInt, since a missing key and a stored 0 both read as 0.
        Assert.False(PlayerPrefs.HasKey("SavedGems"));
        Assert.False(PlayerPrefs.HasKey("powerupLengthCounterRocket"));
        Assert.False(PlayerPrefs.HasKey("playerIndex"));
        Assert.True(Active("PlayerLock3"));
    }

    [Theory]
    [InlineData("coins6500", "SavedCoins", 6550)]
    [InlineData("coins80000", "SavedCoins", 80050)]
    [InlineData("coins260000", "SavedCoins", 260050)]
    [InlineData("coins750000", "SavedCoins", 750050)]
    [InlineData("gems5dc", "SavedGems", 5)]
    [InlineData("gems30", "SavedGems", 30)]
    [InlineData("gems80", "SavedGems", 80)]
    [InlineData("gems160", "SavedGems", 160)]
    [InlineData("gems750", "SavedGems", 750)]
    [InlineData("upgrade1", "powerupLengthCounterRocket", 16)]
    [InlineData("upgrade2", "powerupLengthCounterHover", 12)]
    [InlineData("upgrade3", "powerupLengthCounterMagnet", 16)]
    [InlineData("upgrade4", "powerupLengthCounter2xMul", 16)]
    public void A_paid_product_grants_what_it_names(string product, string key, int value)
    {
        PlayerPrefs.SetInt("SavedCoins", 50);
        Load("GameStart");

        // Coin products add to the 50 saved, so coins6500 gives 6550; gems start with no key, so
        // they equal the pack size.
        UnityPurchasing.PayForTest(product);

        Assert.Equal(value, PlayerPrefs.GetInt(key));
    }

    [Fact]
    public void A_paid_special_character_stays_unlocked_and_is_the_runner_of_the_run()
    {
        Load("GameStart");
        Do("click IAPManager.BuyPlayer3");
        Assert.True(Active("PlayerLock3"));

        UnityPurchasing.PayForTest("upgrade5c");
        Assert.False(Active("PlayerLock3"));
        // upgrade5c removes PlayerLock3 and saves playerIndex 6 in one step.
        Assert.Equal(6, PlayerPrefs.GetInt("playerIndex"));

        // Reloading shows the unlock was saved, while PlayerLock2 stays locked.
        Load("GameStart");
        Assert.False(Active("PlayerLock3"));
        Assert.True(Active("PlayerLock2"));

        StartRun();
        Do("wait 1");
        // playerIndex 6 runs as Move7; more than 20 units covered in 1 s shows it is running.
        Assert.True(Active("Move7"));
        Assert.False(Active("Move2"));
        Assert.True(Runner.transform.position.z > 20f);
    }
}
