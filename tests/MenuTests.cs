/*
 * Drives the main menu, level loading, the pause menu and the speed button with Run commands, then
 * checks the shown panels, Application.loadedLevel, saved progress and Time.timeScale. Progress is
 * the saved lvlWin int, which a fresh Host still reads.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void MainMenuShowsTheLevelsUpToTheSavedOneAndItsPanels()
    {
        // With nothing saved, only the first level button shows.
        Run("press ChooseLvl");
        Assert.True(Shown("lvl1"));
        Assert.False(Shown("lvl2"));
        Assert.False(Shown("menu"));

        PlayerPrefs.SetInt("lvlWin", 3);
        PlayerPrefs.Save();
        Run("press MainMenu", "press ChooseLvl");
        Assert.True(Shown("lvl3"));
        Run("press MainMenu", "press Exit");
        Assert.True(host.Quit);
        // A new Host sharing the printed list still shows the levels up to 3 from the saved
        // lvlWin.
        new Host(printed.Add).Run("press ChooseLvl");
        Assert.True(Shown("lvl3"));
        Assert.False(Shown("lvl4"));

        Run("press MainMenu", "press authorsOn");
        Assert.True(Shown("authors"));
        Assert.False(Shown("lvls"));
        Run("press MainMenu");
        Assert.True(Shown("menu"));
    }

    [Fact]
    public void ChoosingALevelLoadsItWithItsBannerAndTheSteelCounter()
    {
        Level(3);

        Assert.Equal(3, Application.loadedLevel);
        Assert.Contains("Loaded scene 3 (level 3)", printed);
        Assert.Equal("Level 3", Get<Text>("LvlText").text);
        Assert.Equal("100", Get<Text>("YourSteel").text);
        // The level banner stays up through 1.9 s and is hidden by 2.0 s.
        Run("wait 1.9");
        Assert.True(Shown("panelLvl"));
        Run("wait 0.1");
        Assert.False(Shown("panelLvl"));

        Game.steel = 42;
        // The counter follows Game.steel within 0.02 s of it changing.
        Run("wait 0.02");
        Assert.Equal("42", Get<Text>("YourSteel").text);
    }

    [Fact]
    public void PauseMenuStopsTheGameAndItsButtonsContinueRestartGoOnOrLeave()
    {
        Level(3);
        // Opening the menu while a trap follows the pointer drops that trap and sends the button
        // back to its unselected spot.
        Run("press BtnSpikes", "move 0 -2", "press OpenMenu");
        Assert.True(Shown("menu"));
        Assert.True(GameManager.instance.gameStopped);
        Assert.Null(GameObject.FindGameObjectWithTag("TrapMouse"));
        Assert.Equal(Get<BtnTrap>("BtnSpikes").posUnselected, GameObject.Find("BtnSpikes").transform.position);

        Run("press Continue");
        Assert.False(Shown("menu"));
        Assert.False(GameManager.instance.gameStopped);

        Game.steel = 7;
        Run("press OpenMenu", "press Restart");
        Assert.Equal(3, Application.loadedLevel);
        // Restart reloads level 3 and resets steel from 7 to 100.
        Assert.Equal(100, Game.steel);

        Run("press OpenMenu", "press Next");
        Assert.Equal(4, Application.loadedLevel);
        Assert.Equal(4, ScenesManager.currentLevel);

        Run("press OpenMenu", "press MainMenu");
        Assert.Equal(0, Application.loadedLevel);

        Level(12);
        // Next on level 12 reloads level 12 rather than going on.
        Run("press OpenMenu", "press Next");
        Assert.Equal(12, Application.loadedLevel);

        Run("press Exit");
        Assert.True(host.Quit);
    }

    [Fact]
    public void SpeedSwitchesBetweenX1AndX2()
    {
        Level(3);
        Run("press Speed");
        Assert.Equal(2, Time.timeScale);
        Assert.Equal("x2", Get<Text>("PlaySpeedText").text);

        Run("press Speed");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("x1", Get<Text>("PlaySpeedText").text);
    }
}
