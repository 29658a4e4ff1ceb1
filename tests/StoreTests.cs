/*
 * Checks the in-app purchase handling. Purchases from the menu buttons fail and grant nothing, and
 * restore reports that it is not supported. Deliver hands a product holding only an ID straight to
 * the Purchaser's ProcessPurchase, and the tests read back what each product ID grants through
 * PlayerPrefs and the menu objects.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class StoreTests : GameTest
{
    static PurchaseProcessingResult Deliver(string id)
    {
        // The product carries only an ID, used both as the generic ID and as the store-specific
        // ID.
        var product = new Product { definition = new ProductDefinition { id = id, storeSpecificId = id } };
        return Find<Purchaser>().ProcessPurchase(new PurchaseEventArgs(product));
    }

    [Fact]
    public void APurchaseIsAnsweredUnpaidAndGrantsNothingAndRestoreIsNotSupported()
    {
        Host.Open(0);
        // Both buy buttons print a failed line. The coins stay at 200, and no purchase, full-game
        // or level keys change.
        Host.Do("BuyCarPack1");
        Host.Do("BuyICarPack10UnlockFullGame");
        Assert.Contains("OnPurchaseFailed: FAIL. Product: '" + Purchaser.kProductIDCar1Consumable + "'", output.ToString());
        Assert.Contains("OnPurchaseFailed: FAIL. Product: '" + Purchaser.kProductIDCar10Consumable + "'", output.ToString());
        Assert.Equal(new[] { 200, 0, 0, 1 }, new[] { "Tcoins", "isPurchased", "UnlockFullGame", "ArrivalLevelNum" }.Select(PlayerPrefs.GetInt));
        Host.Do("RestorePurchases");
        Assert.Contains("RestorePurchases FAIL. Not supported on this platform", output.ToString());
    }

    [Fact]
    public void CoinPacksAddTheirCoins()
    {
        Host.Open(0);
        var packs = new (string id, int coins)[]
        {
            (Purchaser.kProductIDCar1Consumable, 10000), (Purchaser.kProductIDCar2Consumable, 35000),
            (Purchaser.kProductIDCar3Consumable, 60000), (Purchaser.kProductIDCar4Consumable, 95000),
            (Purchaser.kProductIDCar5Consumable, 150000), (Purchaser.kProductIDCar11Consumable, 500000),
        };
        foreach (var pack in packs)
        {
            int before = PlayerPrefs.GetInt("Tcoins");
            // Each pack adds its coins to the running total and is reported as Complete.
            Assert.Equal(PurchaseProcessingResult.Complete, Deliver(pack.id));
            Assert.Equal(before + pack.coins, PlayerPrefs.GetInt("Tcoins"));
        }
        // A coin pack stores isPurchased 1, the value that shows the coin success prompt.
        Assert.Equal(1, PlayerPrefs.GetInt("isPurchased"));

        // An unknown ID is still Complete but only printed. The total stays at 200 plus 850000
        // from the six packs.
        Assert.Equal(PurchaseProcessingResult.Complete, Deliver("unknown"));
        Assert.Contains("Unrecognized product: 'unknown'", output.ToString());
        Assert.Equal(200 + packs.Sum(p => p.coins), PlayerPrefs.GetInt("Tcoins"));
    }

    [Fact]
    public void UnlockPacksGrantCarsLevelsAdRemovalAndTheFullGame()
    {
        Host.Open(0);
        MainMenu menu = Find<MainMenu>();
        // Opening the garage first shows its offer, so Car6 can be seen hiding it.
        Host.Do("HometoSelMenu");
        Deliver(Purchaser.kProductIDCar6Consumable);
        // Car6 sets Car0 to Car4 to 3, the value a fresh install gives Car0, and stores UnlockAll
        // 1.
        Assert.Equal(new[] { 3, 3, 3, 3, 3, 1 }, new[] { "Car0", "Car1", "Car2", "Car3", "Car4", "UnlockAll" }.Select(PlayerPrefs.GetInt));
        Assert.False(menu.unlockallvehicleonStart.activeSelf);

        Deliver(Purchaser.kProductIDCar7Consumable);
        // Car7 adds 1000 coins to the 200, and sets RemoveAds, Car2 and Spacial to 1.
        Assert.Equal(new[] { 1200, 1, 1, 1 }, new[] { "Tcoins", "RemoveAds", "Car2", "Spacial" }.Select(PlayerPrefs.GetInt));

        Deliver(Purchaser.kProductIDCar8Consumable);
        Assert.Equal(new[] { 20, 1 }, new[] { "ArrivalLevelNum", "UnlockAllLevels" }.Select(PlayerPrefs.GetInt));
        // Car8 unlocks 20 levels, so the button for level 19 shows its unlocked look, and the
        // level offers hide.
        Assert.True(Find<LevelSelect>().ArrivalLevels[19].transform.GetChild(1).gameObject.activeSelf);
        Assert.False(menu.UnlockAllLevels.activeSelf || menu.unlockalllevelsonStart.activeSelf);
        Assert.True(MainMenu.isFirstLevelsEntered);

        // Clearing RemoveAds first shows that Car9 sets it again.
        PlayerPrefs.SetInt("RemoveAds", 0);
        Deliver(Purchaser.kProductIDCar9Consumable);
        Assert.Equal(1, PlayerPrefs.GetInt("RemoveAds"));
        Assert.False(menu.removeadsbuyObj.activeSelf);

        Deliver(Purchaser.kProductIDCar10Consumable);
        Assert.Equal(1, PlayerPrefs.GetInt("UnlockFullGame"));
        Assert.False(menu.fulladsbuyObj.activeSelf || menu.unlockeverythingsonStart.activeSelf);
        // The full game also hides the full-game and first-visit offers, and sets the home and
        // garage first-visit flags.
        Assert.True(MainMenu.isFirstHomeEntered && MainMenu.isFirstGarageEntered);
    }
}
