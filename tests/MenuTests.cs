/*
 * Checks the main menu in scene 0 by what it reads from and writes to PlayerPrefs: first-run
 * defaults, sound and control settings, the open panels after each button or escape, first-visit
 * offers, purchase prompts, buying vehicles with coins, and the link, quit and load buttons. Each
 * test seeds PlayerPrefs, opens scene 0, presses buttons by name through Host.Do, and compares the
 * active objects and stored keys. Reopening scene 0 inside a test acts as a later start on the
 * same install. Printed [ad] and [url] lines are read from the output that GameTest captures.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    /// <summary>
    /// Joins the names of the active panels in this fixed order, not in the order they were opened.
    /// For example, Home with the cash store shown reads Home,CashStore.
    /// </summary>
    static string OpenPanels(MainMenu menu)
    {
        GameObject[] panels = { menu.MainMenuObj, menu.SelectionMenuObj, menu.ModeMenuObj, menu.LevelPageObj, menu.CashStoreObj, menu.SettingMenuObj, menu.InfomenuObj, menu.ExitMenuObj, menu.colorListObj };
        return string.Join(",", panels.Where(p => p.activeSelf).Select(p => p.name));
    }

    [Fact]
    public void FirstRunWritesTheDefaultsOnce()
    {
        Host.Open(0);
        string[] keys = { "FirstRun", "ArrivalLevelNum", "Car0", "Tcoins", "GMusic", "VSound", "vibration" };
        // A fresh install stores FirstRun 3, one unlocked level, Car0 3 and 200 coins. Music,
        // vehicle sound and vibration are 0, which means on, and the listener volume is 1.
        Assert.Equal(new[] { 3, 1, 3, 200, 0, 0, 0 }, keys.Select(PlayerPrefs.GetInt));
        Assert.Equal(1, AudioListener.volume);
        PlayerPrefs.SetInt("Tcoins", 5);
        // The changed coins survive a second open, so the defaults are written only while FirstRun
        // is not yet set.
        Host.Open(0);
        Assert.Equal(5, PlayerPrefs.GetInt("Tcoins"));
    }

    [Fact]
    public void StoredMusicAndVehicleSoundOffShowOnTheTogglesAndMuteTheListener()
    {
        PlayerPrefs.SetInt("FirstRun", 3);
        // A stored 1 means off: both OFF toggles show, the music does not play and the listener
        // volume is 0.
        PlayerPrefs.SetInt("GMusic", 1);
        PlayerPrefs.SetInt("VSound", 1);
        Host.Open(0);
        MainMenu menu = Find<MainMenu>();
        Assert.True(menu.MusicOFF.activeSelf && !menu.MusicON.activeSelf && menu.vehicleOFF.activeSelf && !menu.vehicleON.activeSelf);
        Assert.False(menu.musicSource.isPlaying);
        Assert.Equal(0, AudioListener.volume);
    }

    [Fact]
    public void MenuOpensHomeWithItsFirstVisitOffersAndTheGuestOrStoredName()
    {
        Host.Open(0);
        MainMenu menu = Find<MainMenu>();
        // On first open only Home is shown, with the unlock-everything offer, and the name reads
        // Welcome Guest in all three places.
        Assert.Equal("Home", OpenPanels(menu));
        Assert.True(menu.homemenuObj.activeSelf && menu.unlockeverythingsonStart.activeSelf);
        Assert.Equal(new[] { "Welcome Guest", "Welcome Guest", "Welcome Guest" }, new[] { menu.HomeusernameTxt.text, menu.GaragusernameTxt.text, menu.UserName });
        // The first visits to the garage and to the level page each show their own offer.
        Host.Do("HometoSelMenu");
        Assert.True(menu.unlockallvehicleonStart.activeSelf);
        Host.Do("SeltoModeMenu");
        Host.Do("ModetoLevelMenu");
        Assert.True(menu.unlockalllevelsonStart.activeSelf);

        // A stored name replaces Welcome Guest everywhere. On this reopen within the same test,
        // neither the home offer nor the garage offer shows.
        PlayerPrefs.SetString("name", "Ann");
        Host.Open(0);
        menu = Find<MainMenu>();
        Assert.False(menu.unlockeverythingsonStart.activeSelf);
        Assert.Equal(new[] { "Ann", "Ann", "Ann" }, new[] { menu.HomeusernameTxt.text, menu.GaragusernameTxt.text, menu.UserName });
        Host.Do("HometoSelMenu");
        Assert.False(menu.unlockallvehicleonStart.activeSelf);
    }

    [Fact]
    public void ComingBackFromPlayWithPausebackOpensTheLevelPage()
    {
        PlayerPrefs.SetInt("FirstRun", 3);
        // pauseback alone still opens Home, and the open resets pauseback to 0.
        PlayerPrefs.SetInt("pauseback", 1);
        Host.Open(0);
        Assert.Equal("Home", OpenPanels(Find<MainMenu>()));
        Assert.Equal(0, PlayerPrefs.GetInt("pauseback"));

        PlayerPrefs.SetInt("pauseback", 1);
        // With isFromPlayMenu also set, the menu opens on the level page with its offer shown, and
        // it clears isFromPlayMenu.
        LevelManager.isFromPlayMenu = true;
        Host.Open(0);
        MainMenu menu = Find<MainMenu>();
        Assert.True(menu.LevelPageObj.activeSelf && menu.unlockalllevelsonStart.activeSelf);
        Assert.False(menu.homemenuObj.activeSelf || LevelManager.isFromPlayMenu);
    }

    [Fact]
    public void BoughtItemsHideTheirOffers()
    {
        // UnlockAll and Spacial set to 2, and RemoveAds set to 1, hide those three offers. The
        // full-game and level-pack buttons still show.
        PlayerPrefs.SetInt("UnlockAll", 2);
        PlayerPrefs.SetInt("Spacial", 2);
        PlayerPrefs.SetInt("RemoveAds", 1);
        Host.Open(0);
        MainMenu menu = Find<MainMenu>();
        Assert.False(menu.UnlockAll.activeSelf || menu.spacialofferBtn.activeSelf || menu.removeadsbuyObj.activeSelf);
        Assert.True(menu.fulladsbuyObj.activeSelf && menu.UnlockAllLevels.activeSelf);
        Host.Do("HometoSelMenu");
        Assert.False(menu.unlockallvehicleonStart.activeSelf);

        // UnlockFullGame also hides the full-game button, the level-pack button and the
        // first-visit offer.
        PlayerPrefs.SetInt("UnlockFullGame", 1);
        Host.Open(0);
        menu = Find<MainMenu>();
        Assert.False(menu.fulladsbuyObj.activeSelf || menu.UnlockAllLevels.activeSelf || menu.unlockeverythingsonStart.activeSelf);
    }

    [Fact]
    public void ALevelPackSkipsTheLevelOfferButNotTheVehicleOffer()
    {
        // The level pack hides both level offers, but the garage still shows its vehicle offer.
        PlayerPrefs.SetInt("UnlockAllLevels", 1);
        Host.Open(0);
        MainMenu menu = Find<MainMenu>();
        Assert.False(menu.UnlockAllLevels.activeSelf);
        Host.Do("HometoSelMenu");
        Assert.True(menu.unlockallvehicleonStart.activeSelf);
        Host.Do("SeltoModeMenu");
        Host.Do("ModetoLevelMenu");
        Assert.False(menu.unlockalllevelsonStart.activeSelf);
    }

    [Fact]
    public void EscapeClosesTheTopmostPanelElseOpensTheExitMenuWithAnAd()
    {
        Host.Open(0);
        MainMenu menu = Find<MainMenu>();
        foreach (string button in new[] { "HometoSelMenu", "SeltoModeMenu", "ModetoLevelMenu", "SettingMenu", "CashStoreShow", "InfoMenu" })
        {
            Host.Do(button);
        }
        Assert.Equal("Levels,CashStore,Settings,Info", OpenPanels(menu));
        // Escape closes the overlays in the order Info, CashStore, Settings, whatever order they
        // were opened in. It then steps back from Levels to Modes, Garage and Home, and from Home
        // it opens Exit.
        string[] expected = { "Levels,CashStore,Settings", "Levels,Settings", "Levels", "Modes", "Garage", "Home", "Exit" };
        foreach (string panels in expected)
        {
            Host.Do("escape");
            Assert.Equal(panels, OpenPanels(menu));
        }
        // Opening Exit printed a skippable ad.
        Assert.Contains("[ad] skippable", output.ToString());

        Host.Do("escape");
        Assert.Equal("Home", OpenPanels(menu));
        PlayerPrefs.SetInt("RemoveAds", 1);
        // Clearing the output leaves only the next escape's lines to check. With RemoveAds 1, Exit
        // opens without an ad.
        output.GetStringBuilder().Clear();
        Host.Do("escape");
        Assert.Equal("Exit", OpenPanels(menu));
        Assert.DoesNotContain("[ad]", output.ToString());
    }

    [Fact]
    public void LevelLabelAndPurchasePrompts()
    {
        // ArrivalLevelID counts from zero and is shown from one as two digits, so 8 reads Level
        // 09.
        PlayerPrefs.SetInt("ArrivalLevelID", 8);
        Host.Open(0);
        MainMenu menu = Find<MainMenu>();
        Assert.Equal("Level 09", menu.levelnotxt.text);
        PlayerPrefs.SetInt("ArrivalLevelID", 9);
        PlayerPrefs.SetInt("UnlockAll", 1);
        PlayerPrefs.SetInt("Spacial", 1);
        PlayerPrefs.SetInt("isPurchased", 1);
        // Within 0.03 s the menu picks up the changed prefs: the label reads Level 10, and each
        // purchase key at 1 shows its success prompt and hides its offer button.
        Host.Do("wait 0.03");
        Assert.Equal("Level 10", menu.levelnotxt.text);
        Assert.True(menu.successPromptUnlockObj.activeSelf && menu.spacialofferSuccess.activeSelf && menu.successCoinPromptObj.activeSelf);
        Assert.False(menu.UnlockAll.activeSelf || menu.spacialofferBtn.activeSelf);

        Host.Do("OkPromptUnlock");
        Host.Do("OkPromptOffer");
        Host.Do("OkPromptBuy");
        Assert.False(menu.successPromptUnlockObj.activeSelf || menu.spacialofferSuccess.activeSelf || menu.successCoinPromptObj.activeSelf);
        // Each OK hides its prompt and stores 2, the value that BoughtItemsHideTheirOffers starts
        // from.
        Assert.Equal(new[] { 2, 2, 2 }, new[] { "UnlockAll", "Spacial", "isPurchased" }.Select(PlayerPrefs.GetInt));
    }

    [Fact]
    public void PanelsOpenAndCloseInTurn()
    {
        Host.Open(0);
        MainMenu menu = Find<MainMenu>();
        // CustomizationMenu, SettingMenu and InfoMenu open on the first press and close on the
        // second. The cash store, settings and info panels open over Home instead of replacing it.
        var steps = new (string button, string panels)[]
        {
            ("HometoSelMenu", "Garage"), ("CustomizationMenu", "Garage,Colors"), ("CustomizationMenu", "Garage"),
            ("SeltoModeMenu", "Modes"), ("ModetoLevelMenu", "Levels"), ("LeveltoModeMenu", "Modes"),
            ("ModetoSelMenu", "Garage"), ("SeltoHomeMenu", "Home"), ("CashStoreShow", "Home,CashStore"),
            ("CashStoreHide", "Home"), ("SettingMenu", "Home,Settings"), ("SettingMenu", "Home"),
            ("InfoMenu", "Home,Info"), ("InfoMenu", "Home"), ("ExitMenu", "Exit"), ("cancelMenu", "Home"),
        };
        foreach (var step in steps)
        {
            Host.Do(step.button);
            Assert.Equal(step.panels, OpenPanels(menu));
        }
        Assert.Equal(MainMenu.MenuMode.MainMenu, menu.HomeMode);
    }

    [Fact]
    public void VehicleIsBoughtWithEnoughCoinsElseTheCashStoreOpens()
    {
        Host.Open(0);
        MainMenu menu = Find<MainMenu>();
        // With 200 coins, vehicle 1 can't be bought, so the cash store opens and nothing is
        // stored.
        Host.Do("VehicleSel 1");
        Assert.True(menu.CashStoreObj.activeSelf);
        Assert.Equal(new[] { 0, 0, 200 }, new[] { "CarID", "BusBuy", "Tcoins" }.Select(PlayerPrefs.GetInt));

        PlayerPrefs.SetInt("Tcoins", 50000);
        Host.Do("VehicleSel 1");
        // Buying vehicle 1 takes 40000 of the 50000 coins, selects it and stores BusBuy 1.
        Assert.Equal(new[] { 1, 1, 10000 }, new[] { "CarID", "BusBuy", "Tcoins" }.Select(PlayerPrefs.GetInt));
        Host.Do("VehicleSel 0");
        // Selecting the bought vehicle 1 again charges nothing.
        Host.Do("VehicleSel 1");
        Assert.Equal(new[] { 1, 10000 }, new[] { "CarID", "Tcoins" }.Select(PlayerPrefs.GetInt));

        PlayerPrefs.SetInt("Tcoins", 90000);
        // Vehicle 2 takes 80000 of the 90000 coins and stores TruckBuy 1.
        Host.Do("VehicleSel 2");
        Assert.Equal(new[] { 2, 1, 10000 }, new[] { "CarID", "TruckBuy", "Tcoins" }.Select(PlayerPrefs.GetInt));
    }

    [Fact]
    public void SettingsSwitchAndAreStored()
    {
        Host.Open(0);
        MainMenu menu = Find<MainMenu>();
        Host.Do("gameSoundToOFF");
        Assert.True(menu.MusicOFF.activeSelf && !menu.MusicON.activeSelf && !menu.musicSource.isPlaying);
        // GMusic 1 stops the music and sets the listener volume to 0. Turning music on stores 0
        // and restores volume 1.
        Assert.Equal((1, 0f), (PlayerPrefs.GetInt("GMusic"), AudioListener.volume));
        Host.Do("gameSoundToON");
        Assert.True(menu.MusicON.activeSelf && menu.musicSource.isPlaying);
        Assert.Equal((0, 1f), (PlayerPrefs.GetInt("GMusic"), AudioListener.volume));

        Host.Do("vehicleSoundToOFF");
        Host.Do("VibrationToOFF");
        Assert.True(menu.vehicleOFF.activeSelf && menu.VibrationOFF.activeSelf);
        // For vehicle sound and vibration, 1 means off and 0 means on.
        Assert.Equal(new[] { 1, 1 }, new[] { "VSound", "vibration" }.Select(PlayerPrefs.GetInt));
        Host.Do("vehicleSoundToON");
        Host.Do("VibrationToON");
        Assert.True(menu.vehicleON.activeSelf && menu.VibrationON.activeSelf);
        Assert.Equal(new[] { 0, 0 }, new[] { "VSound", "vibration" }.Select(PlayerPrefs.GetInt));

        Host.Do("ControllMenu");
        // On a fresh install the first press stores controll 2 and shows the wheel. The next press
        // stores 1 and shows the arrows.
        Assert.True(PlayerPrefs.GetInt("controll") == 2 && menu.wheelSteerON.activeSelf && !menu.ArrowSteerON.activeSelf);
        Host.Do("ControllMenu");
        Assert.True(PlayerPrefs.GetInt("controll") == 1 && !menu.wheelSteerON.activeSelf && menu.ArrowSteerON.activeSelf);
    }

    [Fact]
    public void LinksOpenTheirUrlsQuitResetsPausebackAndLoadLevelLoadsThatScene()
    {
        Host.Open(0);
        foreach (string button in new[] { "showPrivacyMenu", "MoreApp", "GameAds1", "GameAds2" })
        {
            Host.Do(button);
        }
        // Each of the four buttons prints exactly one [url] http line.
        Assert.Equal(4, output.ToString().Split("[url] http").Length - 1);

        PlayerPrefs.SetInt("pauseback", 1);
        // Quitting sets Engine.quit and resets pauseback to 0.
        Host.Do("quietgame");
        Assert.True(Engine.quit);
        Assert.Equal(0, PlayerPrefs.GetInt("pauseback"));

        Host.Open(0);
        // This load has the play scene in place with no wait, unlike LoadLevelGO.
        Host.Do("MainMenu.LoadLevel 1");
        Assert.NotNull(Find<LevelManager>());
    }
}
