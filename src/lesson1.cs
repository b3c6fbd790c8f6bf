/*
 * Drives a step-by-step tutorial by switching lesson panels on and off, raising sorting orders so
 * the current target draws above the background overlay, and reordering UI panels. Update casts a
 * ray from the mouse each frame and, on a left click, advances the lesson when the hit object's
 * name matches and the expected lesson panel is active. GameObject.Find only returns active
 * objects, so these panel lookups act as the current-step check. The public LessonNext methods
 * form the chain of steps; some are started from Update and the others are public entry points.
 */
using UnityEngine;

public class lesson1 : MonoBehaviour
{

    public GameObject background;

    public GameObject lesson_1;
    public GameObject lesson_2;
    public GameObject lesson_3;
    public GameObject lesson_4;
    public GameObject lesson_5;
    public GameObject lesson_6;
    public GameObject lesson_7;
    public GameObject lesson_7_1;
    public GameObject lesson_7_2;
    public GameObject lesson_8;

    public GameObject lesson_9;

    public GameObject LessonPanelSell;

    public Ray ray;
    public RaycastHit2D hit = new RaycastHit2D();


    public int i;
    public GameObject obj;
    public bool createLovushka;
    public Vector2 origin;

    public bool clickMenuTrap;

    public int costTrap;

    bool lesson6 = true;
    bool lesson9 = true;

    void Start()
    {
        lesson_1.SetActive(true);
        background.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        Vector3 Screenpoint = Input.mousePosition;
        Camera camera = Camera.main;
        Ray ray = camera.ScreenPointToRay(new Vector3(Screenpoint.x, Screenpoint.y, 0));
        RaycastHit hit;
        // Clicks are only read when the ray hits a collider, so a click on empty space does
        // nothing.
        if (Physics.Raycast(ray, out hit))
        {
            if (Input.GetMouseButtonDown(0))
            {
               
                // Placing the crossbow on the tutorial tile during lesson 7 clicks the tile,
                // destroys obj, calls BtnNoMoney and moves on to lesson 7.1.
                if (hit.collider.gameObject.name == "plita_lesson" && GameObject.Find("Lesson_7") != null)
                {
                    hit.collider.gameObject.GetComponent<Tile>().Clicks();
                    Destroy(obj);
                    GameObject.Find("UI").GetComponent<UIManager>().BtnNoMoney();
                    LessonNext6_1();
                }
                if (hit.collider.gameObject.name == "arbalet(Clone)" && GameObject.Find("Lesson_7.1") != null)
                {
                    GameObject.Find("UI").GetComponent<UIManager>().SellLovushka(hit.collider.gameObject.GetComponent<Traps>().costTrap, hit.collider.gameObject);

                    // Moving PanelSell to the last sibling draws it above the other UI panels
                    // under the same parent.
                    GameObject.Find("PanelSell").transform.SetAsLastSibling();

                    GameObject.Find("plita_lesson").renderer.sortingOrder = 0;
                    GameObject.Find("arbalet(Clone)").renderer.sortingOrder = 2;

                    GameObject.Find("Lessons").GetComponent<lesson1>().LessonNext6_2();
                }
                // The door step needs only the Lessons object to exist; it hides lesson 8 and lets
                // the gnome and the spawner start.
                if(hit.collider.gameObject.name == "door" && GameObject.Find("Lessons") != null)
                {
                    GameObject.Find("door").renderer.sortingOrder = 1;
                    GameObject.Find("plita_lesson2").renderer.sortingOrder = 0;
                    background.SetActive(false);
                    GameObject.Find("Lessons").GetComponent<lesson1>().lesson_8.SetActive(false);

                    GameObject.Find("gnome").GetComponent<gnomes>().letsGo = true;
                    GameObject.Find("MonstersSpawner").GetComponent<MonstersSpawner>().ClickDoor = true;
                }
                if (hit.collider.gameObject.name == "steel(Clone)" && GameObject.Find("Lesson_9") != null)
                {
                    lessonNext9();
                }
            }
        }

        // The lesson6 flag makes this fire only once, on the first update after BtnArbalet reports
        // OnClick while Lesson_6 is shown.
        if (GameObject.Find("Lesson_6") != null && GameObject.Find("BtnArbalet").GetComponent<BtnTrap>().OnClick && lesson6)
        {
            LessonNext6();
            lesson6 = false;
        }

        // The first steel drop that appears in the scene opens lesson 9.
        if (GameObject.Find("steel(Clone)") != null && lesson9)
        {
            LessonNext8();
            lesson9 = false;
        }
    }

    public void LessonNext1() //после тапа по заднику
    {
        lesson_1.SetActive(false);
        lesson_2.SetActive(true);
        // Tagged gold bags rise to order 15 so they show above the overlay; LessonNext2 drops them
        // back to 2.
        GameObject[] bagisGold = GameObject.FindGameObjectsWithTag("BagGold");
        foreach (var tmp in bagisGold)
        {
            tmp.renderer.sortingOrder = 15;
        }
    }

    public void LessonNext2() //после тапа на телегу 1 раз
    {
        GameObject.Find("telega").renderer.sortingOrder = 15;

        lesson_2.SetActive(false);
        lesson_3.SetActive(true);
        GameObject[] bagisGold = GameObject.FindGameObjectsWithTag("BagGold");
        foreach (var tmp in bagisGold)
        {
            tmp.renderer.sortingOrder = 2;
        }
    }

    public void LessonNext3() //после открытия панели с меннюшкой
    {
        GameObject.Find("telega").renderer.sortingOrder = 1;

        lesson_3.SetActive(false);
        lesson_4.SetActive(true);
        GameObject.Find("PanelGold").transform.SetAsLastSibling();
    }

    public void LessonNext4() // после тапа по телеге 5 раз
    {
        // Panels are swapped by sibling order: PanelGold goes to the back and PanelResurs comes to
        // the front.
        GameObject.Find("PanelGold").transform.SetAsFirstSibling();
        GameObject.Find("PanelResurs").transform.SetAsLastSibling();

        lesson_4.SetActive(false);
        lesson_5.SetActive(true);
    }

    public void LessonNext5() // после создание ловушки
    {
        lesson_5.SetActive(false);
        GameObject.Find("PanelResurs").transform.SetAsFirstSibling();
        GameObject.Find("PanelBtnTrap").transform.SetAsLastSibling();
        lesson_6.SetActive(true);
    }

    public void LessonNext6() //после тапа по арбалету
    {
        lesson_6.SetActive(false);
        lesson_7.SetActive(true);
        GameObject.Find("plita_lesson").renderer.sortingOrder = 15;
    }

    /// <summary>
    /// Lifts the placed crossbow clone to order 16, above the tile's 15.
    /// </summary>
    public void LessonNext6_1() //после поставленного арбалета
    {
        GameObject.Find("arbalet(Clone)").renderer.sortingOrder = 16;
        lesson_7.SetActive(false);
        lesson_7_1.SetActive(true);
    }

    public void LessonNext6_2() //после того как открыл мену продажи
    {
        lesson_7_1.SetActive(false);
        lesson_7_2.SetActive(true);

        LessonPanelSell.SetActive(true);
    }

    public void LessonNext7()
    {
        // LessonPanelSell and PanelSell must be active here, since Find returns null for inactive
        // objects.
        GameObject.Find("LessonPanelSell").SetActive(false);
        GameObject.Find("PanelSell").SetActive(false);
        GameObject.Find("PanelBtnTrap").transform.SetAsFirstSibling();

        lesson_7_2.SetActive(false);
        lesson_8.SetActive(true);

        GameObject.Find("door").renderer.sortingOrder = 15;
        GameObject.Find("plita_lesson2").renderer.sortingOrder = 14;
    }

    public void LessonNext8()
    {
        // Pauses the game with timeScale 0; Update still runs while paused, so a click on the
        // steel can call lessonNext9 to resume.
        Time.timeScale = 0;
        background.SetActive(true);
        GameObject.Find("steel(Clone)").renderer.sortingOrder = 15;
        lesson_9.SetActive(true);
    }

    public void lessonNext9()
    {
        lesson_9.SetActive(false);
        background.SetActive(false);
        // Restores the normal game speed that LessonNext8 set to 0.
        Time.timeScale = 1;
    }
}
