/*
 * Buys, places, sells and fires each trap on level 3, where the player starts with 100 steel.
 * Placing goes through Play.Place: the shop button tints the tiles or wall spots that can take the
 * trap, and the held copy follows the pointer. A click on an accepting spot then builds the trap,
 * charges its price and queues a design event named lvl3:trap. The combat tests open the door,
 * step frames with Until and read goblin lives, speeds and animator states to time each trap's
 * hits against the VariableStatic damage values.
 */
using System.Linq;
using GameAnalyticsSDK;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TrapTests : Play
{
    /// <summary>
    /// These are the tints a floor tile or a wall spot takes while it can accept the held trap.
    /// Floor tiles and wall spots use different colours.
    /// </summary>
    static readonly Color highlight = new Color(0.568f, 0.737f, 1, 1), wallHighlight = new Color(0.7f, 1.0f, 0.59f, 1);

    /// <summary>
    /// The highlight is read from the sprite renderer's material colour.
    /// </summary>
    static Color Tint(GameObject g) { return g.GetComponent<SpriteRenderer>().material.color; }
    static GameObject[] Tagged(string tag) { return GameObject.FindGameObjectsWithTag(tag); }
    static int[] Lives() { return All<MonstersLives>().Select(m => m.lives).ToArray(); }
    /// <summary>
    /// Returns the event_id of each queued analytics item, in queue order.
    /// </summary>
    static string[] Designs() { return GA_Queue.Items.Select(i => (string)i.Value["event_id"]).ToArray(); }

    [Fact]
    public void AFloorTrapIsBoughtHeldAndPlacedOnAFreeTile()
    {
        Level(3);
        // The firegun costs more than the 100 starting steel, so its button shows colorNoMoney,
        // while the spikes button shows colorNorm.
        Assert.Equal(Get<BtnTrap>("BtnFiregun").colorNoMoney, Get<Image>("BtnFiregun").color);
        Assert.Equal(Get<BtnTrap>("BtnSpikes").colorNorm, Get<Image>("BtnSpikes").color);

        Run("press BtnSpikes", "move -1 -2");
        Assert.Equal(Get<BtnTrap>("BtnSpikes").colSelect, Get<Image>("BtnSpikes").color);
        // Holding spikes tints every tile, and the held copy follows the pointer to x -1.
        Assert.All(Tagged("Tile"), tile => Assert.Equal(highlight, Tint(tile)));
        GameObject held = GameObject.FindGameObjectWithTag("TrapMouse");
        Assert.Equal(-1f, held.transform.position.x, 3);

        Run("click -1 -2");
        Assert.Equal(new Vector2(-1, -2), (Vector2)GameObject.Find("spikes(Clone)").transform.position);
        // 100 - 15 for the spikes = 85. Placing the trap also removes the held copy, clears the
        // tints and queues lvl3:spikes.
        Assert.Equal(85, Game.steel);
        Assert.Null(GameObject.FindGameObjectWithTag("TrapMouse"));
        Assert.All(Tagged("Tile"), tile => Assert.Equal(Color.white, Tint(tile)));
        Assert.Equal(new[] { "lvl3:spikes" }, Designs());

        Run("press BtnBomb");
        // Holding the bomb tints Tile2, and the bomb is placed there. Holding spikes afterwards
        // leaves Tile2 white, and a click on it builds nothing.
        Assert.Equal(highlight, Tint(GameObject.Find("Tile2")));
        Place("BtnBomb", -1, -1.55f);
        Assert.Equal(new[] { "lvl3:spikes", "lvl3:bomb" }, Designs());
        Run("press BtnSpikes");
        Assert.Equal(Color.white, Tint(GameObject.Find("Tile2")));
        Run("click -1 -1.55");
        // 65 = 85 - 20 for the bomb; the refused spikes cost nothing.
        Assert.Equal(65, Game.steel);

        // A click at 0, 3, off every tile, drops the held spikes without charging and clears all
        // tints.
        Run("press BtnSpikes", "move 0 3", "click 0 3");
        Assert.Null(GameObject.FindGameObjectWithTag("TrapMouse"));
        Assert.All(Tagged("Tile"), tile => Assert.Equal(Color.white, Tint(tile)));
        Assert.Equal(65, Game.steel);

        Place("BtnBomb", 0, -2);
        Place("BtnBomb", 0, -1.55f);
        // Only one of these two bombs is charged: 65 - 20 = 45.
        Assert.Equal(45, Game.steel);
    }

    [Fact]
    public void WallTrapsGoOnTheWallSpotsThatFaceTheirWay()
    {
        Level(3);
        Run("press BtnSaw");
        // Holding the saw tints all wall spots. Holding the crossbow tints only two of the three.
        Assert.All(Tagged("WallTrap"), spot => Assert.Equal(wallHighlight, Tint(spot)));
        Run("click 7.5 -2");
        Assert.Equal(7.5f, GameObject.Find("Saw(Clone)").transform.position.x);

        Run("press BtnArbalet");
        Assert.Equal(new[] { true, true, false }, Tagged("WallTrap").Select(s => Tint(s) == wallHighlight));
        Run("click 0 -1");
        // A click with the crossbow opens the left and right choice before anything is built.
        Assert.True(Shown("BtnLeft") && Shown("BtnRight"));
        Assert.False(Shown("arbalet(Clone)"));
        Run("press ClickRight");
        // ClickRight builds the crossbow with sides -1 and closes panelChooseWayTrap.
        Assert.Equal(-1, Get<rotationTrap>("arbalet(Clone)").sides);
        Assert.False(Shown("panelChooseWayTrap"));

        Place("BtnFreight", 0, -1);
        // The freight is not built at 0, -1, where the crossbow stands, but is built at 1, 1.5.
        Assert.False(Shown("Freight(Clone)"));
        Place("BtnFreight", 1, 1.5f);
        Assert.Equal(new Vector2(1, 1.5f), (Vector2)GameObject.Find("Freight(Clone)").transform.position);
        // 100 - 25 for the crossbow leaves 75, and the saw and freight together take 60 of it.
        Assert.Equal(15, Game.steel);
        Assert.Equal(new[] { "lvl3:Saw", "lvl3:arbalet", "lvl3:Freight" }, Designs());
    }

    [Fact]
    public void APlacedTrapSellsForHalfItsCostAndThePanelCloses()
    {
        Level(3);
        Place("BtnSpikes", 0, -2);
        Run("click 0 -2");
        Assert.True(Shown("PanelSell"));
        // Spikes cost 15 and sell for 7, half rounded down, so 85 + 7 = 92.
        Assert.Equal("7", Get<Text>("SellLovushkaText").text);
        Run("press Sell");
        Assert.Equal(92, Game.steel);
        Assert.False(Shown("spikes(Clone)"));
        Assert.False(Shown("PanelSell"));

        Place("BtnSpikes", 1, -2);
        // Closing the panel, or clicking away at 0, 3, keeps the trap: 92 - 15 = 77.
        Run("click 1 -2", "press ClosePanelSellLovushka");
        Assert.False(Shown("PanelSell"));
        Run("click 1 -2", "click 0 3");
        Assert.False(Shown("PanelSell"));
        Assert.True(Shown("spikes(Clone)"));
        Assert.Equal(77, Game.steel);
    }

    [Fact]
    public void ACrossbowTurnedRightShootsTheGoblinInItsLine()
    {
        Level(3);
        // The crossbow at 0, -1 is turned to the right before the door opens.
        Run("press BtnArbalet", "click 0 -1", "press ClickRight", "click door");
        Until(() => Shown("projectileArbalet(Clone)"));
        Assert.Equal("Shoot", Get<Animator>("arbalet(Clone)").last);
        float x = GameObject.Find("projectileArbalet(Clone)").transform.position.x;
        Run("wait 0.1");
        // The bolt's x grows within 0.1 s, so it flies to the right.
        Assert.True(GameObject.Find("projectileArbalet(Clone)").transform.position.x > x);
        Until(() => Lives().Contains(15));
        // The goblin hit down to 15 lives is the one that appeared at x 2.
        Assert.Equal(2f, All<Monster>().First(m => m.GetComponent<MonstersLives>().lives == 15).transform.position.x);
    }

    [Fact]
    public void FreightDropsAWeightWhoseDamageGrowsWithTheFall()
    {
        Level(3);
        Place("BtnFreight", 1, 1.5f);
        Run("click door");
        Until(() => Lives().Any(l => l < 30));
        // The first hit takes a 30-life goblin down by four times damageFreight.
        Assert.Equal(30 - VariableStatic.damageFreight * 4, Lives().Min());
        Until(() => Get<Animator>("projectileFreight(Clone)").last == "Strike");
        // The weight is gone 0.3 s after it plays Strike.
        Run("wait 0.3");
        Assert.False(Shown("projectileFreight(Clone)"));
    }

    [Fact]
    public void TheSawSpinsAndCutsTheGoblinsTouchingIt()
    {
        Level(3);
        Place("BtnSaw", 0, -1);
        Quaternion turn = GameObject.Find("Saw(Clone)").transform.rotation;
        Run("click door");
        // The saw has already turned by the time the door click has run.
        Assert.NotEqual(turn.z, GameObject.Find("Saw(Clone)").transform.rotation.z);
        Until(() => Lives().Any(l => l < 30));
        int lives = Lives().Min();
        Run("wait 0.3");
        // Over the next 0.3 s, the most-hurt goblin loses exactly one damageSaw.
        Assert.Equal(lives - VariableStatic.damageSaw, Lives().Min());
    }

    [Fact]
    public void TheBombGoesOffASecondAfterAGoblinStepsOnItAndFreesItsSlot()
    {
        Level(3);
        Place("BtnBomb", 0, -2);
        // Tile3 reads false for trapStayBomb while the bomb stands on it.
        Assert.False(Get<Tile>("Tile3").trapStayBomb);
        Run("click door");
        Until(() => Get<Animator>("bomb(Clone)").last == "startAttack");
        // Counted from startAttack, the bomb still stands at 0.98 s. At 1.0 s four fragments exist
        // and Tile3 turns true, and one frame later the bomb is gone.
        Run("wait 0.98");
        Assert.True(Shown("bomb(Clone)"));
        // The goblin nearest x 0, where the bomb is, takes all four fragments: lives - 4 ×
        // damageBomba.
        MonstersLives onBomb = All<MonstersLives>().OrderBy(m => Mathf.Abs(m.transform.position.x)).First();
        int lives = onBomb.lives;
        Run("wait 0.02");
        Assert.Equal(4, All<fragment>().Length);
        Assert.True(Get<Tile>("Tile3").trapStayBomb);
        Run("wait 0.02");
        Assert.False(Shown("bomb(Clone)"));
        Assert.Equal(lives - 4 * VariableStatic.damageBomba, onBomb.lives);
        // All fragments are gone within 3 s.
        Until(() => All<fragment>().Length == 0, 3);
    }

    [Fact]
    public void SpikesHitAndSlowTheGoblinsOnThemAndTheyFlashRed()
    {
        Level(3);
        Place("BtnSpikes", 1, -2);
        Run("click door");
        Until(() => Lives().Contains(20));
        Monster goblin = All<Monster>().First(m => m.GetComponent<MonstersLives>().lives == 20);
        // On its first spikes hit, a goblin falls from 30 to 20 lives, slows to 0.7 and is tinted
        // red. It is white again 0.3 s later.
        Assert.Equal(0.7f, goblin.GetComponent<Movable>().speed, 3);
        Assert.Equal(new Color(0.98f, 0.19f, 0.19f, 1), goblin.GetComponentInChildren<SpriteRenderer>().color);
        Assert.Equal("Attack", Get<Animator>("spikes(Clone)").last);
        Run("wait 0.3");
        Assert.Equal(Color.white, goblin.GetComponentInChildren<SpriteRenderer>().color);

        // Goblins that step on the spikes later are hit by the same loop, once a cooldown.
        var seen = new System.Collections.Generic.Dictionary<MonstersLives, int>();
        // 700 frames of 0.02 s make 14 s. In each frame a goblin may lose from 0 up to damageCol
        // lives, never more, and never gains any.
        for (int frame = 0; frame < 700; frame++)
        {
            Run("wait 0.02");
            foreach (MonstersLives m in All<MonstersLives>())
            {
                if (seen.ContainsKey(m)) Assert.InRange(seen[m] - m.lives, 0, VariableStatic.damageCol);
                seen[m] = m.lives;
            }
        }
    }

    [Fact]
    public void TheBearTrapHitsEveryGoblinWithinThreeUnitsEachSecond()
    {
        Level(3);
        Place("BtnCapcan", 1, -2);
        Run("click door");
        Until(() => Lives().Any(l => l < 30));
        // Ordered by x and then reversed, the list puts the goblin right of 0 first. That goblin
        // falls from 30 to -20, while the goblin left of 0 keeps 30, and still has 30 a second
        // later.
        Assert.Equal(new[] { -20, 30 }, All<Monster>().OrderBy(m => m.transform.position.x).Select(m => m.GetComponent<MonstersLives>().lives).Reverse());
        Run("wait 1");
        Assert.Equal(30, All<Monster>().Single(m => m.transform.position.x < 0).GetComponent<MonstersLives>().lives);
    }

    [Fact]
    public void TheFireGunShootsFireballsAtAGoblinOnItsSide()
    {
        Level(3);
        // Steel is raised to 200 because the firegun costs more than 100.
        Game.steel = 200;
        Place("BtnFiregun", 1, -2);
        Run("click door");
        Until(() => Shown("fireball(Clone)"));
        GameObject fireball = GameObject.Find("fireball(Clone)");
        float x = fireball.transform.position.x;
        Run("wait 0.1");
        // The fireball's x falls, so it flies left.
        Assert.True(fireball.transform.position.x < x);
        Until(() => Lives().Contains(30 - VariableStatic.damageFiregun));
        // The fireball is destroyed within 10 s, and no exception is printed along the way.
        Until(() => fireball == null, 10);
        Assert.DoesNotContain(printed, line => line.Contains("Exception"));
    }

    [Fact]
    public void TheBarricadeStopsGoblinsAndBreaksAfterItsLives()
    {
        Level(3);
        Place("BtnWall", 1, -2);
        Run("click door");
        Until(() => All<Movable>().Any(m => m.GetComponent<Monster>() != null && m.speed == 0));
        // A goblin at speed 0 is held by the barricade, and 3 s later it has not moved.
        Monster stopped = All<Monster>().First(m => m.GetComponent<Movable>().speed == 0);
        float x = stopped.transform.position.x;
        Run("wait 3");
        Assert.Equal(x, stopped.transform.position.x);
        Assert.True(Shown("Barricade(Clone)"));
        // One loop takes its lives, once a second, however many goblins touch it.
        int lastHit = -50;
        for (int frame = 0; frame < 500 && Shown("Barricade(Clone)"); frame++)
        {
            int hits = printed.Count;
            Run("wait 0.02");
            if (printed.Count == hits) continue;
            Assert.True(frame - lastHit >= 50);
            lastHit = frame;
        }
        Assert.False(Shown("Barricade(Clone)"));
        // livesWall - 1 is among the printed lines, and no exception appears in the second after
        // the barricade breaks.
        Assert.Contains((VariableStatic.livesWall - 1).ToString(), printed);
        Run("wait 1");
        Assert.DoesNotContain(printed, line => line.Contains("Exception"));
    }

    [Fact]
    public void IceMakesTheGoblinsOnItFiveTimesFaster()
    {
        Level(3);
        Run("click door");
        // A goblin on ice moves at 5 while between x -6.5 and -4.5. Within a second it is past
        // -6.5 and back to speed 1.
        Until(() => All<Movable>().Any(m => m.speed == 5));
        Movable fast = All<Movable>().First(m => m.speed == 5);
        Assert.InRange(fast.transform.position.x, -6.5f, -4.5f);
        Until(() => fast.transform.position.x < -6.5f, 1);
        Assert.Equal(1, fast.speed, 3);
    }
}
