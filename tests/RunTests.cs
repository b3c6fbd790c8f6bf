/*
 * Plays level 3 from the door click to its end. It checks the gnome's gold trips to the cart and
 * the win with its stars and unlock, the goblin waves, the lose when no gold is left, the reward
 * dropped by a dead goblin, spit, and the snapping of objects. Each test starts from the fresh
 * prefs file and empty analytics queue that Play sets up, moves time with wait commands and reads
 * state through scene lookups by name.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RunTests : Play
{
    static float X(string name) { return GameObject.Find(name).transform.position.x; }
    /// <summary>
    /// Reads the animator's last member, which the tests compare with state names such as Walk,
    /// Fall or closeDoor.
    /// </summary>
    static string Animation(string name) { return Get<Animator>(name).last; }

    [Fact]
    public void ClickingTheDoorSetsTheGnomeWalkingAndStartsEveryDoor()
    {
        Level(3);
        Run("wait 1");
        // The gnome starts level 3 at x -6.5, and a second of waiting before the click leaves it
        // there.
        Assert.Equal(-6.5f, X("gnome"));

        Run("click door", "wait 1.1");
        Assert.True(X("gnome") > -5);
        Assert.Equal("Walk", Animation("gnomeSprite"));
        Assert.All(All<MonstersSpawner>(), door => Assert.True(door.ClickDoor));
        // The click brings two goblins at once, one at x -2 and one at 2.
        Assert.Equal(new[] { -2f, 2f }, All<Monster>().Select(m => m.transform.position.x).OrderBy(x => x));
    }

    [Fact]
    public void GnomeCarriesTheGoldTripByTripThenLeavesWithTheCartAndWins()
    {
        Level(3);
        NoGoblins();
        Run("click door", "wait 4.7");
        // After 4.7 s the gnome has taken one of the cave's five bags: 4 are left and 1 is
        // carried.
        Assert.Equal(4, Game.ColGoldInCave);
        Assert.Equal(1, Game.colGoldWithGnome);
        Assert.Equal("bags4", Get<SpriteRenderer>("BagsGold").sprite.name);

        Run("wait 3");
        Assert.Equal(1, Game.ColGoldInTelega);
        // The cart plays 0-1 once the first bag is in it, and the level is not yet won.
        Assert.Equal("0-1", Animation("Cart"));
        Assert.False(Shown("win"));

        Run("wait 30");
        Assert.True(Shown("win"));
        Assert.False(Shown("lose"));
        Assert.Equal(5, Game.ColGoldInTelega);
        // All five bags end in the cart, which finishes at x -7.5, checked to two decimals.
        Assert.Equal(-7.5f, X("Cart"), 2);
        Assert.All(GameObject.FindGameObjectsWithTag("stars"), star =>
        {
            Assert.Equal(Color.white, star.GetComponent<Image>().color);
            Assert.Equal("dance", star.GetComponent<Animator>().last);
        });
        // Level(3) set lvlWin to 3, and the win writes lvlWin=4 to the file that Play points
        // PLAYERPREFS_FILE at.
        Assert.Contains("lvlWin=4", File.ReadAllLines(System.Environment.GetEnvironmentVariable("PLAYERPREFS_FILE")));
    }

    [Fact]
    public void AWinWithGoldLostLightsFewerStarsAndAReplayUnlocksNoFurther()
    {
        // lvlWin starts at 5, past level 3, so this win must leave it at 5.
        PlayerPrefs.SetInt("lvlWin", 5);
        Run("press ChooseLvl", "press lvl3", "wait 0.04");
        NoGoblins();
        // One bag is gone before the run, so the win comes with 4 of 5 bags and lights two stars
        // of three.
        Game.ColGoldInCave = 4;
        Run("click door", "wait 35");

        Assert.True(Shown("win"));
        Assert.Equal(new[] { true, true, false }, GameObject.FindGameObjectsWithTag("stars").Select(s => s.GetComponent<Image>().color == Color.white));
        Assert.Equal(5, PlayerPrefs.GetInt("lvlWin"));
    }

    [Fact]
    public void DoorsSpawnTheirWavesInOrderAndGoblinsStealKnockDownAndLeave()
    {
        Level(3);
        Run("click door", "wait 1.5");
        // Monster counts go 2, 3, 4, 7 at 1.5, 4.3, 8.5 and 12.5 s after the click. By 4.3 s the
        // gnome plays Fall.
        Assert.Equal(2, All<Monster>().Length);
        Run("wait 2.8");
        Assert.Equal(3, All<Monster>().Length);
        Assert.Equal("Fall", Animation("gnomeSprite"));
        Run("wait 4.2");
        Assert.Equal(4, All<Monster>().Length);
        Run("wait 4");
        Assert.Equal(7, All<Monster>().Length);
        // Six of the seven goblins are worth 10 steel and one is worth 15.
        Assert.Equal(new[] { 10, 10, 10, 10, 10, 10, 15 }, All<MonstersLives>().Select(m => m.moneyForMurder).OrderBy(m => m));
        Assert.True(Game.ColGoldInCave < 5);

        Run("wait 9");
        // At 21.5 s one goblin has gone, the exit plays closeDoor and its col is back to 0.
        Assert.Equal(6, All<Monster>().Length);
        Assert.Equal("closeDoor", Animation("exit"));
        Assert.Equal(0, Get<doorExit>("exit").col);
    }

    [Fact]
    public void WithNoGoldLeftTheLosePanelShowsAndTheGameStops()
    {
        Level(3);
        Run("click door", "wait 21");
        // The lose panel is not up at 21 s but is at 22 s, when cave, cart and gnome together hold
        // 0 gold.
        Assert.False(Shown("lose"));

        Run("wait 1");
        Assert.True(Shown("lose"));
        Assert.False(Shown("win"));
        Assert.True(GameManager.instance.gameStopped);
        Assert.Equal(0, Game.ColGoldInCave + Game.ColGoldInTelega + Game.colGoldWithGnome);
        // With gameStopped set, a goblin is at the same place a second later.
        Vector3 goblin = All<Monster>()[0].transform.position;
        Run("wait 1");
        Assert.Equal(goblin, All<Monster>()[0].transform.position);
    }

    [Fact]
    public void ADeadGoblinDropsItsRewardAndClickedSteelFliesToTheCounter()
    {
        Level(3);
        Place("BtnArbalet", 7.5f, -2);
        Run("click door");
        // A crossbow on the wall spot at 7.5, -2 kills a goblin within 10 s. Steel is then 75,
        // which is 100 less 25 for the crossbow, and the drop holds 10.
        Until(() => Shown("steel(Clone)"), 10);
        Assert.Equal(10, Get<steel>("steel(Clone)").colSteel);
        Assert.Equal("goblinDead", All<Monster>().Select(m => m.GetComponentInChildren<Animator>().last).First(a => a == "goblinDead"));
        Assert.Equal(75, Game.steel);

        // The clicked drop is still there after 1 s and gone after 2 s, and it has added its 10:
        // 75 + 10 = 85.
        Run("click steel(Clone)", "wait 1");
        Assert.True(Shown("steel(Clone)"));
        Run("wait 1");
        Assert.False(Shown("steel(Clone)"));
        Assert.Equal(85, Game.steel);
    }

    [Fact]
    public void ASpittingGoblinLeavesItsSpitASecondAfterItAppears()
    {
        Level(3);
        // The spitting goblin is there at 12.5 s, and its spit appears one second later at x 2.
        Run("click door", "wait 12.5");
        Assert.True(Shown("goblinSpit(Clone)"));
        Assert.False(Shown("goblinSputum(Clone)"));

        Run("wait 1");
        Assert.True(Shown("goblinSputum(Clone)"));
        Assert.Equal(2f, X("goblinSputum(Clone)"));
    }

    [Fact]
    public void SnapAllObjsRoundsEveryRegisteredObjectToWholeUnits()
    {
        Level(3);
        // After snapping, the gnome is at x -6 rather than its start of -6.5, the bags are at x 4,
        // the door is at y 2 and the exit is at x -7.5.
        ObjsManager.instance.SnapAllObjs();

        Assert.Equal(-6f, X("gnome"));
        Assert.Equal(4f, X("BagsGold"));
        Assert.Equal(2f, GameObject.Find("door").transform.position.y);
        Assert.Equal(-7.5f, X("exit"));
    }
}
