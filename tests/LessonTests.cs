/*
 * Walks the tutorial of level one and the timed tips of level two by feeding press, click, move
 * and wait commands to Run. After each step it checks which lesson panels are shown and which
 * objects are raised, by renderer sorting order or by being last among their parent's children. It
 * also checks how Time.timeScale changes, and uses Until to poll for objects that appear later,
 * with a limit.
 */
using UnityEngine;
using Xunit;

public class LessonTests : Play
{
    /// <summary>
    /// Throws NullReferenceException when no active object has that name, since GameObject.Find
    /// skips inactive ones.
    /// </summary>
    static int Order(string name) { return GameObject.Find(name).renderer.sortingOrder; }
    static bool Last(string name)
    {
        Transform t = GameObject.Find(name).transform;
        // Needs a parent, and is true when the object is now the last of its parent's children.
        return t.parent.GetChild(t.parent.childCount - 1) == t;
    }

    [Fact]
    public void TheTutorialOfLevelOneRunsItsStepsInTurn()
    {
        Level(1);
        Assert.True(Shown("Lesson_1") && Shown("LessonsBack"));

        Run("press LessonNext1");
        Assert.True(Shown("Lesson_2"));
        Assert.Equal(15, Order("BagsGold"));
        Run("press LessonNext2");
        Assert.True(Shown("Lesson_3"));
        Assert.Equal(15, Order("telega"));
        // BagsGold drops back from 15 to 2 once telega is raised to 15.
        Assert.Equal(2, Order("BagsGold"));
        Run("press LessonNext3");
        Assert.True(Shown("Lesson_4") && Last("PanelGold"));
        Run("press LessonNext4");
        Assert.True(Shown("Lesson_5") && Last("PanelResurs"));
        Run("press LessonNext5");
        Assert.True(Shown("Lesson_6") && Last("PanelBtnTrap"));

        Run("press BtnArbalet");
        Assert.True(Shown("Lesson_7"));
        Assert.False(Shown("Lesson_6"));
        Assert.Equal(15, Order("plita_lesson"));
        // The pointer is moved to the spot before the click, and the placed clone sits at 16,
        // above the lesson plate at 15.
        Run("move 1 -1.55", "click 1 -1.55");
        Assert.True(Shown("Lesson_7.1"));
        Assert.Equal(16, Order("arbalet(Clone)"));
        Run("click 1 -2");
        Assert.True(Shown("Lesson_7.2") && Shown("LessonPanelSell") && Shown("PanelSell"));
        Run("press LessonNext7");
        Assert.False(Shown("LessonPanelSell") || Shown("PanelSell"));
        Assert.True(Shown("Lesson_8"));
        Assert.Equal(15, Order("door"));

        Run("click door", "click door", "wait 1");
        Assert.False(Shown("Lesson_8") || Shown("LessonsBack"));
        Assert.DoesNotContain(printed, line => line.Contains("Exception"));
        Assert.True(GameObject.Find("gnome").transform.position.x > -6);
        Until(() => Shown("steel(Clone)"), 20);
        // Lesson 9 halts the game with time scale 0 until the steel is clicked.
        Assert.Equal(0, Time.timeScale);
        Assert.True(Shown("Lesson_9") && Shown("LessonsBack"));
        Assert.Equal(15, Order("steel(Clone)"));

        Run("click steel(Clone)");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Shown("Lesson_9") || Shown("LessonsBack"));

        Run("press Speed");
        Until(() => !Shown("steel(Clone)"), 5);
        Until(() => Shown("steel(Clone)"), 60);
        Run("click steel(Clone)");
        // Once Speed has been pressed, the click on the next steel sets the scale to 2, not 1.
        Assert.Equal(2, Time.timeScale);
    }

    [Fact]
    public void TheTipsOfLevelTwoAppearOneByOneAndAClickClosesThemAndStartsTheRun()
    {
        Level(2);
        // tip1 appears at 2.0 s, tip2 1.5 s later and tip3 1.5 s after that.
        Run("wait 1.9");
        Assert.False(Shown("tip1"));
        Run("wait 0.1");
        Assert.True(Shown("tip1"));
        Assert.False(Shown("tip2"));
        Run("wait 1.5");
        Assert.True(Shown("tip2"));
        Run("wait 1.5");
        Assert.True(Shown("tip3"));

        Run("click lessons");
        Assert.Equal("back", Get<Animator>("tip1").last);
        Assert.All(Object.FindObjectsOfType<MonstersSpawner>(), door => Assert.True(door.ClickDoor));
        // After the click, tip3 still shows at 1.1 s, and all tips are gone by 1.2 s.
        Run("wait 1.1");
        Assert.True(Shown("tip3"));
        Run("wait 0.1");
        Assert.False(Shown("tip1") || Shown("tip2") || Shown("tip3"));
        Assert.True(GameObject.Find("gnome").transform.position.x > -6);
    }
}
