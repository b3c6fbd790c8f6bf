/*
 * Handles the mouse each frame. It casts a ray from the cursor through the main camera, and does
 * nothing more unless the ray hits a 3D collider. Trap placement is a handshake with the shop
 * buttons: they set clickMenuTrap, create, costTrap and obj to a prefab. The next frame with a hit
 * spawns one copy of that prefab, stores it in obj, and from then on moves it to the hit point. A
 * left click not over UI is routed by the hit collider's tag or name. Tiles, trap walls,
 * background and walls drop the preview; placed traps open the sell panel; doors and lessons start
 * the gnome and every spawner.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class cameraController : MonoBehaviour
{

    /// <summary>
    /// Update declares its own locals named hit and ray, so these fields are not written there.
    /// </summary>
    public RaycastHit2D hit = new RaycastHit2D();//используется
    public Ray ray; //используется
    public int i;
    public GameObject obj;
    public bool create = true;
    public bool createLovushka;
    public bool clickMenuTrap;
    public int costTrap;
    public static cameraController instance;
    void Awake()
    {
        instance = this;
    }
    // Update is called once per frame
    void Update()
    {

        Vector3 pos = Input.mousePosition;//связь x\y     с Raycas01 для определения x\y через камеру поментно
        Camera cam = Camera.main;
        Ray ray = cam.ScreenPointToRay(new Vector3(pos.x, pos.y, 0f));
        RaycastHit hit;

        // A click whose ray hits no collider is ignored entirely, including the preview update.
        if (Physics.Raycast(ray, out hit))//ЗАЩИТА
        {

            if (clickMenuTrap)
            {
                if (create && obj != null)
                {
                    // The prefab reference is replaced by the spawned copy, and create is cleared
                    // so only one copy exists per selection; it is then moved to the hit point
                    // just below.
                    obj = Instantiate(obj, Input.mousePosition, obj.transform.rotation) as GameObject;
                    obj.GetComponent<Traps>().costTrap = costTrap;
                    create = false;
                }
                if (obj != null && Physics.Raycast(ray, out hit))
                {
                   obj.transform.position = hit.point;
                     
                }
            }

            if (Input.GetMouseButtonDown(0))
            {
            // Clicks over UI elements return early, so a shop button click is not undone here by
            // switchOff in the same frame.
            if (EventSystem.current.IsPointerOverGameObject())
            {
              return;
            }
            GameObject.Find("UI").GetComponent<UIManager>().switchOff();
            
          

            // The sell panel stays open only when the click lands on a trap or on the sell button
            // itself.
            if (hit.collider.gameObject.tag != "lovushka" && hit.collider.gameObject.name != "ButtonSell") 
             {
                   GameObject.Find("UI").GetComponent<UIManager>().offSellTrap();
             }

            if (hit.collider.gameObject.name == "steel(Clone)")
            {
                hit.collider.gameObject.GetComponent<steel>().OnClick();
            }

            if (hit.collider.gameObject.tag == "Tile")
                {
               
                    hit.collider.gameObject.GetComponent<Tile>().Clicks();
                    DestroyObj();
                    GameObject.Find("UI").GetComponent<UIManager>().BtnNoMoney();
                }

               // Each check below is a separate if, so a collider that matches several of them
               // triggers every matching block in order.
               if (hit.collider.gameObject.name == "TileWithTrap")
               {

                  hit.collider.gameObject.GetComponent<wallForTraps>().Clicks();
                  DestroyObj();
                    GameObject.Find("UI").GetComponent<UIManager>().BtnNoMoney();
                }
               if (hit.collider.gameObject.tag == "lovushka" )
               {
                    DestroyObj();
                    GameObject.Find("UI").GetComponent<UIManager>().BtnNoMoney();
                    GameObject.Find("UI").GetComponent<UIManager>().switchOff();
                   // The price passed to the sell panel is the costTrap copied onto the trap when
                   // it was spawned from its button.
                   GameObject.Find("UI").GetComponent<UIManager>().SellLovushka(hit.collider.gameObject.GetComponent<Traps>().costTrap, hit.collider.gameObject);
               }

                if (hit.collider.gameObject.name == "BackGround" | hit.collider.gameObject.tag == "wall")
                {
                    DestroyObj();
                    GameObject.Find("UI").GetComponent<UIManager>().BtnNoMoney();
                }
               
                if (hit.collider.gameObject.tag == "door" | hit.collider.gameObject.tag == "lessons")
                {

                    if (hit.collider.gameObject.tag == "lessons")
                    {
                    GameObject.FindGameObjectWithTag("lessons").GetComponent<lessons>().CloseLessons();
                    }

                    // Only the first object tagged gnome is started; gnomes.go ignores any call
                    // after the first.
                    GameObject.FindGameObjectWithTag("gnome").GetComponent<gnomes>().go();
                GameObject.FindGameObjectWithTag("gnome").GetComponentInChildren <Animator>().Play("Walk");
                GameObject[] allDoors = GameObject.FindGameObjectsWithTag("door");
                foreach (var item in allDoors)
                {
                    // Every door's spawner is flagged, not just the one that was clicked.
                    item.GetComponent<MonstersSpawner>().ClickDoor = true;
                }

            }


                    }
        }
     
    
    }

        /// <summary>
        /// Drops the current preview: it is unregistered from ObjsManager first and then its
        /// GameObject is destroyed.
        /// </summary>
        public void DestroyObj()
        {
            if (obj != null)
            {
               
                ObjsManager.instance.DestroyObj(obj.GetComponent<Traps>());
                Destroy(obj);

            }
        }
    }
