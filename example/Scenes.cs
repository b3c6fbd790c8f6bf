/*
 * Builds each scene in code when the engine asks. Index 0 makes the main menu canvas with its
 * level grid. Any other index makes the same level: managers, camera, floor and walls, the gnome,
 * cart and gold bags, two spawning doors, trap templates and the in-game UI. Small helpers create
 * every object through Make, then add a box collider, a named blank sprite, a text label or a
 * clickable button, and Path turns flat number lists into waypoints. Objects kept only for copying
 * (goblins, projectiles, traps and their mouse previews) are built like the rest, then pulled out
 * of the scene with Engine.Prefab before the engine wakes the scene's scripts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The build list: scene 0 is the main menu, scenes 1 to 12 share one level layout (level 1 adds the
/// tutorial, level 2 the tips). Only the objects, names, tags, components and values the scripts use.
/// The goblins walk the floor at y = -2; the camera looks at (0, 0); UI objects sit at screen points.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Scene 0 plus levels 1 to 12. The engine refuses a requested load outside 0 to Count - 1.
    /// </summary>
    public const int Count = 13;
    /// <summary>
    /// The goblins' layer. The crossbow and the weight get the mask 1 &lt;&lt; 8 = 256, so their
    /// raycasts can only hit objects on this layer.
    /// </summary>
    const int goblinLayer = 8;

    public static void Build(int i)
    {
        // Any index other than 0 builds the shared level; only 1 and 2 add extra objects.
        if (i == 0) MainMenu();
        else Level(i);
    }

    static void MainMenu()
    {
        GameObject canvas = Make("UIMainMenu", 0, 0);
        UIMainMenu ui = canvas.AddComponent<UIMainMenu>();
        ui.menu = Make("menu", 640, 360, canvas);
        UIButton("ChooseLvl", ui.menu, 640, 420, ui.ChooseLvl);
        UIButton("authorsOn", ui.menu, 640, 360, ui.authorsOn);
        UIButton("Exit", ui.menu, 640, 300, ui.Exit);
        // The level grid and the authors page start hidden. UIMainMenu reaches them only through
        // its lvls and authors fields.
        ui.lvls = Make("lvls", 640, 360, canvas, active: false);
        for (int n = 1; n <= 12; n++)
        {
            // Six buttons a row, at x = 150 + (n - 1) % 6 * 190. So lvl1 and lvl7 sit at x 150,
            // and lvl6 and lvl12 at 1100. Levels 1 to 6 are on y 450 and 7 to 12 on y 300.
            GameObject lvl = Make("lvl" + n, 150 + (n - 1) % 6 * 190, n <= 6 ? 450 : 300, ui.lvls);
            UILvl script = lvl.AddComponent<UILvl>();
            script.numLvl = n;
            // Each level button calls its own UILvl, which holds that button's number.
            lvl.AddComponent<Button>().onClick = script.ChooseLvl;
        }
        UIButton("MainMenu", ui.lvls, 640, 100, ui.MainMenu);
        ui.authors = Make("authors", 640, 360, canvas, active: false);
        UIButton("MainMenu", ui.authors, 640, 100, ui.MainMenu);
    }

    static void Level(int n)
    {
        // All five managers share one object. They are added in this order, which is the order
        // Engine.Load wakes them in.
        GameObject managers = Make("GameManager", 0, 0);
        managers.AddComponent<ObjsManager>();
        PrefabsManager prefabs = managers.AddComponent<PrefabsManager>();
        managers.AddComponent<VariableStatic>().speedGnome = 2;
        managers.AddComponent<GameManager>();
        managers.AddComponent<ScenesManager>();

        // Camera.main looks up the MainCamera tag. At z -10 the camera's rays start in front of
        // every box and run toward +z.
        GameObject camera = Make("2d Camera", 0, 0, tag: "MainCamera");
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>();
        camera.AddComponent<cameraController>();

        // The background box is centred at z 5 and one deep, so it spans z 4.5 to 5.5, behind
        // every other box, and a camera ray hits it only where nothing else stands. Depth offsets
        // order the rest: a ray from z -10 enters a tile (centre 0.2) at 9.7 and a trap on it
        // (centre -0.5) at 9, so the trap is the nearer hit.
        Box(Art(Make("BackGround", 0, 0), "background"), 18, 10, false, 5);
        // The floor's top edge is at -3.2 + 0.2 = -3. The side walls at x -8.8 and 8.8 close the
        // 18-wide room.
        Box(Make("wall", 0, -3.2f, tag: "wall"), 18, 0.4f, false);
        Box(Make("wall", -8.8f, 0, tag: "wall"), 0.2f, 10, false);
        Box(Make("wall", 8.8f, 0, tag: "wall"), 0.2f, 10, false);

        // Everything walked to stands on the line y = -2: the exit at -7.5, the ice at -5.5, the
        // cart at -4 and the gold bags at 3.5.
        GameObject exit = Box(Make("exit", -7.5f, -2), 1, 2, true);
        exit.AddComponent<Animator>();
        exit.AddComponent<doorExit>();
        Box(Art(Make("ice", -5.5f, -2), "ice"), 1, 1, true).AddComponent<ice>();

        GameObject cart = Box(Make("Cart", -4, -2), 1, 1, true);
        cart.AddComponent<Animator>();
        cart.AddComponent<Movable>();
        cart.AddComponent<Cart>();
        // The cart's picture is a child object, so it moves with the cart.
        Art(Make("telega", -4, -2, cart), "cart");

        GameObject bags = Box(Art(Make("BagsGold", 3.5f, -2, tag: "BagGold"), "bags5"), 1, 1, true);
        // Six sprites, bags0 to bags5, are handed over, and the bags start by showing bags5.
        bags.AddComponent<BagsGold>().spriteBags = Enumerable.Range(0, 6).Select(c => new Sprite("bags" + c)).ToArray();

        GameObject gnome = Box(Make("gnome", -6.5f, -2, tag: "gnome"), 0.8f, 1.2f, true);
        // The gnome's speed of 2 matches the speedGnome set on the managers.
        gnome.AddComponent<Movable>().speed = 2;
        gnomes walker = gnome.AddComponent<gnomes>();
        // Each path is a waypoint list from Path. The gnome gets one point at the bags, then the
        // cart followed by the bags, then one point at the exit.
        walker.pathInputCave = Path(3.5f, -2);
        walker.pathCaveCart = Path(-4, -2, 3.5f, -2);
        walker.pathCartExit = Path(-7.5f, -2);
        Art(Make("gnomeSprite", -6.5f, -2, gnome), "gnome").AddComponent<Animator>();

        // Level 1 gives the last two tiles tutorial names. Every level places four tiles at x -3,
        // -1, 0 and 1 on y -2.
        string[] tiles = n == 1 ? new[] { "Tile1", "Tile2", "plita_lesson2", "plita_lesson" } : new[] { "Tile1", "Tile2", "Tile3", "Tile4" };
        float[] tileX = { -3, -1, 0, 1 };
        for (int t = 0; t < tiles.Length; t++)
            Box(Art(Make(tiles[t], tileX[t], -2, tag: "Tile"), "tile"), 1, 1, false, 0.2f).AddComponent<Tile>();
        WallSpot(7.5f, -2, left: true);
        // Each wall spot lists the sides a trap on it may face. The one at (0, -1) allows left and
        // right, the one at (7.5, -2) only left, and the high one at (1, 1.5) only down.
        WallSpot(0, -1, left: true, right: true);
        WallSpot(1, 1.5f, down: true);

        // Both goblins are built as ordinary objects here. They become templates only at the end
        // of Level, when Engine.Prefab takes them out of the scene.
        GameObject goblin = Goblin("goblin", false), spitter = Goblin("goblinSpit", true);
        // Each wave pairs its monsters with steelForMurder by index. The door at x 2 first sends
        // two goblins worth 10 each, then a goblin for 10 and a spitter for 15.
        Door("door", 2, new Wave { monsters = new List<GameObject> { goblin, goblin }, steelForMurder = new List<int> { 10, 10 } },
            new Wave { monsters = new List<GameObject> { goblin, spitter }, steelForMurder = new List<int> { 10, 15 } });
        // The spawner at x -2 starts with one goblin; only its second wave sets monsterPeriod, to
        // 3.
        Door("MonstersSpawner", -2, new Wave { monsters = new List<GameObject> { goblin }, steelForMurder = new List<int> { 10 } },
            new Wave { monsters = new List<GameObject> { goblin, goblin }, steelForMurder = new List<int> { 10, 10 }, monsterPeriod = 3 });

        // Templates kept on PrefabsManager. The steel's box is centred at z -0.8, so a camera ray
        // enters it at 8.7, before any trap (9) or tile (9.7).
        prefabs.metal = Box(Art(Make("steel", 0, 0), "steel"), 0.6f, 0.6f, false, -0.8f);
        prefabs.metal.AddComponent<Movable>();
        prefabs.metal.AddComponent<steel>().endPath = Path(0, 0);
        prefabs.projectileArbalet = Box(Art(Make("projectileArbalet", 0, 0), "bolt"), 0.4f, 0.2f, true);
        prefabs.projectileArbalet.AddComponent<projectileArbalet>();
        prefabs.projectileFreight = Box(Art(Make("projectileFreight", 0, 0), "weight"), 0.5f, 0.5f, true);
        prefabs.projectileFreight.AddComponent<Animator>();
        prefabs.projectileFreight.AddComponent<projectileFreight>();
        prefabs.goblinSputum = Art(Make("goblinSputum", 0, 0), "spit");
        // The fragment is the only object built here with a Rigidbody, so the engine moves it by
        // its velocity each frame.
        GameObject shard = Box(Art(Make("fragment", 0, 0), "fragment"), 0.3f, 0.3f, true);
        shard.AddComponent<Rigidbody>();
        shard.AddComponent<fragment>();
        // Turned so that its local down points left; side -1 turns it to the right.
        GameObject flame = Box(Art(Make("fireball", 0, 0), "fireball"), 0.4f, 0.4f, true);
        flame.transform.rotation = Quaternion.Euler(0, 0, -90);
        flame.AddComponent<fireball>();

        GameObject bomb = Trap("bomb", 0.8f, 0.8f, true, false), spikes = Trap("spikes", 1, 0.6f, true, false);
        GameObject saw = Trap("Saw", 1.5f, 1.5f, false, true), crossbow = Trap("arbalet", 0.8f, 0.8f, true, true);
        GameObject weight = Trap("Freight", 0.8f, 0.8f, false, true), bearTrap = Trap("capcan", 0.8f, 0.6f, true, false);
        GameObject firegun = Trap("Firegun", 0.8f, 0.8f, true, false), barricade = Trap("Barricade", 0.6f, 1.2f, true, false);
        bomb.AddComponent<bomba>().fragmentBomb = shard;
        spikes.AddComponent<col>();
        saw.AddComponent<Saw>();
        crossbow.AddComponent<rotationTrap>();
        crossbow.AddComponent<arbalet>().Mask = 1 << goblinLayer;
        freight dropper = weight.AddComponent<freight>();
        // The weight gets the projectileFreight template and the goblin-only mask.
        dropper.pfbProjectail = prefabs.projectileFreight;
        dropper.Mask = 1 << goblinLayer;
        bearTrap.AddComponent<capcan>();
        firegun.AddComponent<Firegun>().fire = flame;
        barricade.AddComponent<wall>();

        GameObject canvas = Make("UI", 0, 0);
        UIManager ui = canvas.AddComponent<UIManager>();
        Make("PanelGold", 640, 680, canvas);
        GameObject resources = Make("PanelResurs", 150, 680, canvas);
        Make("MenuSteel", 100, 680, resources);
        Label(Make("YourSteel", 160, 680, resources), "");
        GameObject shop = Make("PanelBtnTrap", 1200, 360, canvas);
        // Name, placed trap and price of each shop button, in display order. Buttons step down 75
        // px from y 650, so BtnBomb sits at 650 and BtnWall at 650 - 7 * 75 = 125.
        var goods = new (string, GameObject, int)[] { ("BtnBomb", bomb, 20), ("BtnSpikes", spikes, 15), ("BtnSaw", saw, 30),
            ("BtnArbalet", crossbow, 25), ("BtnFreight", weight, 30), ("BtnCapcan", bearTrap, 40), ("BtnFiregun", firegun, 120), ("BtnWall", barricade, 10) };
        for (int b = 0; b < goods.Length; b++)
        {
            (string name, GameObject trap, int cost) = goods[b];
            GameObject button = Make(name, 1220, 650 - b * 75, shop, tag: "TrapBtn");
            button.AddComponent<Image>().color = new Color(0.91f, 0.8f, 0.6f, 1);
            BtnTrap script = button.AddComponent<BtnTrap>();
            script.costTrap = cost;
            // A preview named after the trap plus Mouse, tagged TrapMouse, with the same blank
            // sprite. Its Traps script's trap field points at the real template, and Engine.Prefab
            // takes the preview out of the scene at once.
            script.pfbTrap = Art(Make(trap.name + "Mouse", 0, 0, tag: "TrapMouse"), trap.name);
            script.pfbTrap.AddComponent<Traps>().trap = trap;
            Engine.Prefab(script.pfbTrap);
            button.AddComponent<Button>().onClick = script.OnClicks;
            // The price label sits in a Panel child of the button, 20 px below the button's
            // centre, and starts empty.
            Label(Make("Text", 1220, 630 - b * 75, Make("Panel", 1220, 630 - b * 75, button)), "");
        }
        // The speed label starts at x1 and shares its screen point with the Speed button.
        Label(Make("PlaySpeedText", 1100, 680, canvas), "x1");
        UIButton("Speed", canvas, 1100, 680, ui.Speed);
        UIButton("OpenMenu", canvas, 1240, 680, ui.OpenMenu);

        // The pause menu, the end panels, the sell panel and the direction panel all start hidden.
        // The managers reach them through PrefabsManager's fields.
        prefabs.menu = Make("menu", 640, 360, canvas, active: false);
        UIButton("Continue", prefabs.menu, 640, 480, ui.Continue);
        UIButton("Restart", prefabs.menu, 640, 420, ui.Restart);
        UIButton("Next", prefabs.menu, 640, 360, ui.Next);
        UIButton("MainMenu", prefabs.menu, 640, 300, ui.MainMenu);
        UIButton("Exit", prefabs.menu, 640, 240, ui.Exit);
        prefabs.loseOrWin = Make("loseOrWin", 640, 360, canvas, active: false);
        prefabs.win = Make("win", 640, 360, prefabs.loseOrWin, active: false);
        // Three grey stars on the win panel, at x 540, 640 and 740.
        for (int s = 1; s <= 3; s++)
        {
            GameObject star = Make("star" + s, 440 + s * 100, 480, prefabs.win, tag: "stars");
            star.AddComponent<Image>().color = new Color(0.3f, 0.3f, 0.3f, 1);
            star.AddComponent<Animator>();
        }
        UIButton("Next", prefabs.win, 640, 300, ui.Next);
        UIButton("Restart", prefabs.win, 640, 240, ui.Restart);
        UIButton("MainMenu", prefabs.win, 640, 180, ui.MainMenu);
        prefabs.lose = Make("lose", 640, 360, prefabs.loseOrWin, active: false);
        UIButton("Restart", prefabs.lose, 640, 240, ui.Restart);
        UIButton("MainMenu", prefabs.lose, 640, 180, ui.MainMenu);
        prefabs.PanelSell = Make("PanelSell", 0, 0, canvas, active: false);
        prefabs.SellLovushkaText = Make("SellLovushkaText", 0, 30, prefabs.PanelSell);
        Label(prefabs.SellLovushkaText, "");
        UIButton("Sell", prefabs.PanelSell, 0, 0, ui.Sell);
        UIButton("ClosePanelSellLovushka", prefabs.PanelSell, 40, 30, ui.ClosePanelSellLovushka);
        // Unlike the other panels, panelLvl and its LvlText start shown.
        prefabs.panelLvl = Make("panelLvl", 640, 360, canvas);
        prefabs.LvlText = Make("LvlText", 640, 360, prefabs.panelLvl);
        Label(prefabs.LvlText, "");
        prefabs.panelChooseWayTrap = Make("panelChooseWayTrap", 0, 0, canvas, active: false);
        prefabs.BtnLeft = Make("BtnLeft", -40, 0, prefabs.panelChooseWayTrap, active: false);
        UIButton("ClickLeft", prefabs.BtnLeft, -40, 0, ui.ClickLeft);
        prefabs.BtnRight = Make("BtnRight", 40, 0, prefabs.panelChooseWayTrap, active: false);
        UIButton("ClickRight", prefabs.BtnRight, 40, 0, ui.ClickRight);
        prefabs.BtnUp = Make("BtnUp", 0, 40, prefabs.panelChooseWayTrap, active: false);
        prefabs.BtnDown = Make("BtnDown", 0, -40, prefabs.panelChooseWayTrap, active: false);

        // Level 1 alone gets the tutorial, and level 2 alone the tips.
        if (n == 1) Tutorial();
        if (n == 2) Tips();
        // Every template is pulled out only after the whole scene is built, so the shop previews
        // and waves above can still refer to them. Load wakes scripts after building, so none of
        // these templates ever gets Awake.
        foreach (GameObject prefab in new[] { goblin, spitter, prefabs.metal, prefabs.projectileArbalet, prefabs.projectileFreight,
                     prefabs.goblinSputum, shard, flame, bomb, spikes, saw, crossbow, weight, bearTrap, firegun, barricade })
            Engine.Prefab(prefab);
    }

    // Built after the "2d Camera", so the camera's door click (which starts the gnome) comes first.
    static void Tutorial()
    {
        GameObject lessons = Make("Lessons", 640, 360);
        lesson1 tutorial = lessons.AddComponent<lesson1>();
        tutorial.background = Make("LessonsBack", 640, 360, lessons, active: false);
        // Each step is a hidden object at (640, 500) under Lessons. A step given a button name
        // also gets a child button at (640, 200) that calls the given lesson1 method.
        GameObject Step(string name, string button = null, Action next = null)
        {
            GameObject step = Make(name, 640, 500, lessons, active: false);
            if (button != null) UIButton(button, step, 640, 200, next);
            return step;
        }
        tutorial.lesson_1 = Step("Lesson_1", "LessonNext1", tutorial.LessonNext1);
        tutorial.lesson_2 = Step("Lesson_2", "LessonNext2", tutorial.LessonNext2);
        tutorial.lesson_3 = Step("Lesson_3", "LessonNext3", tutorial.LessonNext3);
        tutorial.lesson_4 = Step("Lesson_4", "LessonNext4", tutorial.LessonNext4);
        tutorial.lesson_5 = Step("Lesson_5", "LessonNext5", tutorial.LessonNext5);
        tutorial.lesson_6 = Step("Lesson_6", "LessonNext6", tutorial.LessonNext6);
        // Lesson_7, Lesson_7.1, Lesson_8 and Lesson_9 have no next button of their own.
        tutorial.lesson_7 = Step("Lesson_7");
        tutorial.lesson_7_1 = Step("Lesson_7.1");
        tutorial.lesson_7_2 = Step("Lesson_7.2", "LessonNext7", tutorial.LessonNext7);
        tutorial.lesson_8 = Step("Lesson_8");
        tutorial.lesson_9 = Step("Lesson_9");
        tutorial.LessonPanelSell = Make("LessonPanelSell", 640, 360, lessons, active: false);
    }

    static void Tips()
    {
        // The tips panel sits high at y 3.5. Its box, centred at z -2, is the nearest to the
        // camera of all the boxes built here, entered at 7.5.
        GameObject panel = Box(Make("lessons", 0, 3.5f, tag: "lessons"), 8, 2, false, -2);
        panel.AddComponent<lessons>().objs = Enumerable.Range(1, 3).Select(t =>
        {
            // Three hidden tips spaced 2.5 apart: t = 1, 2 and 3 give x -2.5, 0 and 2.5.
            GameObject tip = Make("tip" + t, t * 2.5f - 5, 3.5f, panel, active: false);
            tip.AddComponent<Animator>();
            return tip;
        }).ToList();
    }

    static void WallSpot(float x, float y, bool left = false, bool right = false, bool down = false)
    {
        wallForTraps spot = Box(Art(Make("TileWithTrap", x, y, tag: "WallTrap"), "wallspot"), 1, 1, false, 0.2f).AddComponent<wallForTraps>();
        spot.leftWay = left;
        spot.rightWay = right;
        spot.downWay = down;
    }

    static void Door(string name, float x, params Wave[] waves)
    {
        // A door is a spawner at height 1.5. Its path runs from (x, -2) below the door to the cart
        // at (-4, -2). pathCartCaveExit runs from the bags at 3.5 to the exit at -7.5.
        MonstersSpawner spawner = Box(Art(Make(name, x, 1.5f, tag: "door"), "door"), 1, 1, false, 0.2f).AddComponent<MonstersSpawner>();
        spawner.path = Path(x, -2, -4, -2);
        spawner.pathCartCaveExit = Path(3.5f, -2, -7.5f, -2);
        spawner.waves = waves.ToList();
        spawner.timeToNextWave = 1;
    }

    static GameObject Goblin(string name, bool spits)
    {
        // Every goblin is tagged enemy, sits on the goblin layer and starts with 30 lives; only
        // the spitter sets sputumSpeedingUp.
        GameObject goblin = Box(Make(name, 0, 0, tag: "enemy"), 1, 1.2f, true);
        goblin.layer = goblinLayer;
        goblin.AddComponent<Movable>();
        goblin.AddComponent<Monster>().speed = 1;
        goblin.AddComponent<MonstersLives>().lives = 30;
        goblin.AddComponent<EffectMonsters>().sputumSpeedingUp = spits;
        // The sprite child takes the goblin's own name, so each kind shows its own art.
        Art(Make(name + "Sprite", 0, 0, goblin), name).AddComponent<Animator>();
        return goblin;
    }

    // A placed trap: tagged "lovushka", in front of the tile or wall spot it stands on.
    static GameObject Trap(string name, float width, float height, bool onTile, bool onWall)
    {
        GameObject trap = Box(Art(Make(name, 0, 0, tag: "lovushka"), name), width, height, true, -0.5f);
        Traps traps = trap.AddComponent<Traps>();
        traps.buildOnTile = onTile;
        traps.buildOnWall = onWall;
        trap.AddComponent<Animator>();
        return trap;
    }

    static GameObject Make(string name, float x, float y, GameObject parent = null, string tag = null, bool active = true)
    {
        var g = new GameObject(name);
        if (tag != null) g.tag = tag;
        // The parent is set before the position, and the position is a world point. So a child
        // lands on the given point wherever its parent is, and UI objects take screen pixels the
        // same way.
        if (parent != null) g.transform.parent = parent.transform;
        g.transform.position = new Vector3(x, y, 0);
        // SetActive comes last, so a hidden object is still fully named, tagged and placed.
        g.SetActive(active);
        return g;
    }

    static GameObject Box(GameObject g, float width, float height, bool trigger, float dz = 0)
    {
        BoxCollider box = g.AddComponent<BoxCollider>();
        box.size = new Vector3(width, height, 1);
        // Only the centre's z is offset; it decides which box a camera ray meets first.
        box.center = new Vector3(0, 0, dz);
        box.isTrigger = trigger;
        return g;
    }

    // Missing art: a blank sprite that has a name only.
    static GameObject Art(GameObject g, string sprite)
    {
        g.AddComponent<SpriteRenderer>().sprite = new Sprite(sprite);
        return g;
    }

    static void Label(GameObject g, string text) { g.AddComponent<Text>().text = text; }

    static void UIButton(string name, GameObject parent, float x, float y, Action onClick)
    {
        Make(name, x, y, parent).AddComponent<Button>().onClick = onClick;
    }

    static List<Vector2> Path(params float[] xy)
    {
        // Reads the numbers as x, y pairs: Path(-4, -2, 3.5, -2) gives (-4, -2) then (3.5, -2).
        // With an odd count the last number is dropped, because xy.Length / 2 rounds down.
        return Enumerable.Range(0, xy.Length / 2).Select(i => new Vector2(xy[2 * i], xy[2 * i + 1])).ToList();
    }
}
