/*
 * Runs the level select screen through Host.Open and Host.Do and checks it against stored
 * PlayerPrefs. It checks which buttons show as unlocked or locked and how many stars they have,
 * the best-time labels, loading a chosen level behind the loading bar, and the scale of pressed
 * buttons. Each test seeds PlayerPrefs before opening scene 0, and after changing them it calls
 * UnlockLevels to have the screen read them again.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
    // The unlocked look, the lock and the three stars of a level button, as 1 shown and 0 hidden.
    static string Looks(LevelSelect levelSelect, int level)
    {
        Transform button = levelSelect.ArrivalLevels[level].transform;
        // Builds one character per child in the order of the indices, so an unlocked level with
        // three stars reads 10111 and a locked level reads 01000.
        return string.Concat(new[] { 1, 2, 6, 7, 8 }.Select(c => button.GetChild(c).gameObject.activeSelf ? "1" : "0"));
    }

    [Fact]
    public void LevelListShowsUnlockedLevelsTheirStarsAndBestTimes()
    {
        // FirstRun set to 3 matches what a first run writes, so the stored progress below is used
        // instead of the first-run defaults.
        PlayerPrefs.SetInt("FirstRun", 3);
        PlayerPrefs.SetInt("ArrivalLevelNum", 3);
        for (int i = 0; i < 3; i++)
        {
            // Gives levels 0, 1 and 2 three, two and one stars.
            PlayerPrefs.SetInt("LevelStarAR" + i, 3 - i);
        }
        PlayerPrefs.SetFloat("ArrivalMinutes0", 5);
        PlayerPrefs.SetFloat("ArrivalSeconds0", 7.8f);
        PlayerPrefs.SetFloat("ArrivalMinutes1", 12);
        PlayerPrefs.SetFloat("ArrivalSeconds1", 34.5f);
        Host.Open(0);
        LevelSelect levelSelect = Find<LevelSelect>();
        // ArrivalLevelNum 3 unlocks levels 0 to 2 with their stars, and level 3 shows only its
        // lock.
        Assert.Equal(new[] { "10111", "10110", "10100", "01000" }, Enumerable.Range(0, 4).Select(i => Looks(levelSelect, i)));
        // Each part is two digits with the fraction dropped, so 7.8 seconds shows as 07 and 34.5
        // as 34. A level with no stored time shows 00:00.
        Assert.Equal(new[] { "05:07", "12:34", "00:00" }, levelSelect.ArrivalbestTime.Take(3).Select(t => t.text));
        Assert.Equal(MainMenu.MenuMode.Arrivial, Find<MainMenu>().HomeMode);

        PlayerPrefs.SetInt("ArrivalLevelNum", 4);
        PlayerPrefs.SetInt("LevelStarAR3", 2);
        PlayerPrefs.SetFloat("ArrivalSeconds3", 9);
        // After the refresh, level 3 shows as unlocked with two stars, and a time with only a
        // seconds key reads 00:09.
        Host.Do("UnlockLevels");
        Assert.Equal("10110", Looks(levelSelect, 3));
        Assert.Equal("00:09", levelSelect.ArrivalbestTime[3].text);
    }

    [Fact]
    public void ModeAndLevelThenPlay2LoadsBehindTheLoadingBar()
    {
        PlayerPrefs.SetInt("FirstRun", 3);
        PlayerPrefs.SetInt("ArrivalLevelNum", 2);
        // Mode 4 opens the menu in FreeMode.
        PlayerPrefs.SetInt("Mode", 4);
        Host.Open(0);
        MainMenu menu = Find<MainMenu>();
        LevelSelect levelSelect = Find<LevelSelect>();
        Assert.Equal(MainMenu.MenuMode.FreeMode, menu.HomeMode);
        Host.Do("ModeSelection Arrival");
        Assert.True(menu.LevelPageObj.activeSelf);
        // Choosing Arrival opens the level page and stores Mode 1.
        Assert.Equal((MainMenu.MenuMode.Arrivial, 1), (menu.HomeMode, PlayerPrefs.GetInt("Mode")));

        // Level 5 is past the two unlocked levels, so the gift panel stays hidden and
        // ArrivalLevelID keeps 0.
        Host.Do("LevelSelect.LoadLevel 5");
        Assert.False(levelSelect.freegiftObj.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("ArrivalLevelID"));
        Host.Do("LevelSelect.LoadLevel 1");
        Assert.True(levelSelect.freegiftObj.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("ArrivalLevelID"));

        Host.Do("LoadLevelGO");
        // After 0.07 s the bar is only partly filled and the play scene is not loaded yet. After
        // another 0.1 s it has loaded.
        Host.Do("wait 0.07");
        Assert.True(levelSelect.LoadingMenuObj.activeSelf);
        Assert.InRange(levelSelect.fillImage.fillAmount, 0.1f, 0.9f);
        Assert.Null(Find<LevelManager>());
        Host.Do("wait 0.1");
        Assert.NotNull(Find<LevelManager>());

        // Each of these buttons also loads the play scene within 0.2 s. The last one stores Mode 4
        // again.
        foreach (string button in new[] { "ContinueMenu", "LoadFreeMode", "ModeSelection FreeMode" })
        {
            Host.Open(0);
            Host.Do(button);
            Host.Do("wait 0.2");
            Assert.NotNull(Find<LevelManager>());
        }
        Assert.Equal(4, PlayerPrefs.GetInt("Mode"));
    }

    [Fact]
    public void APressedLevelButtonGrowsAndTheOthersShrinkBack()
    {
        Host.Open(0);
        Host.Do("ModetoLevelMenu");
        // Pressing button 3 after button 2 grows 3 to a scale of 1.5 and returns 2 to 1.
        Host.Do("press 2");
        Host.Do("press 3");
        GameObject[] buttons = Find<LevelSelect>().ArrivalLevels;
        Assert.Equal(new[] { 1f, 1f, 1.5f, 1f }, buttons.Take(4).Select(b => b.transform.localScale.x));
    }
}
