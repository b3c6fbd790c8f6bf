/*
 * Drives one trap-shop button. Start records the button's resting position, scale and colour, and
 * writes the cost into its label. Each CustomUpdate dims the button while the shared steel count
 * is below the cost. OnClicks first clears any earlier selection and trap preview. If the player
 * can afford the trap, it highlights the tiles that suit this trap, marks the button as selected,
 * and hands the prefab and cost to cameraController. cameraController then spawns that prefab and
 * drags it under the mouse.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

    public class BtnTrap : Obj
    {
     
     Vector3 offsetSelected;
    public bool OnClick;
    public bool buyLovushka = true;
    public Vector3 scaleUnselected;
    public Color colUnselected;
    public GameObject pfbTrap;
    public Color colSelect = new Color(0.396f, 0.423f, 0.898f, 1f);
    public Vector3 posUnselected;
    public int costTrap;
    public GameObject trap;
    static Dictionary<string, int> ao;
    public Color colorNorm = new Color(0.91f, 0.8f, 0.6f, 255f);
    public Color colorNoMoney = new Color(0.44f, 0.376f, 0.247f, 255f);

    
     
    void Start()
        {
   

        posUnselected = transform.position;
            scaleUnselected = transform.localScale;
        colUnselected = gameObject.GetComponent<Image>().color;
        offsetSelected = new Vector3(-20, 0, 0);
       // Needs a child at "Panel/Text" with a Text component, or this line throws when the button
       // starts.
       transform.Find("Panel/Text").GetComponent<Text>().text  = costTrap.ToString();
        }

        // Update is called once per frame
      public  void  CustomUpdate(float deltaTime)
        {
        // Lack of steel wins over selection: with cost 50 and steel 30 the button goes dim even if
        // it was highlighted.
        if (VariableStatic.instance.steel < costTrap)
        {
        gameObject.GetComponent<Image>().color = colorNoMoney;
        }
        else
        {
            // An affordable button that is currently highlighted keeps colSelect; any other
            // affordable state goes back to colorNorm.
            if (gameObject.GetComponent<Image>().color != colSelect)
            {
                gameObject.GetComponent<Image>().color = colorNorm;
            }
        }
        
        }

    
    public void OnClicks()
    {
        
        GameObject.Find("UI").GetComponent<UIManager>().switchOff();
        GameObject.Find("UI").GetComponent<UIManager>().offSellTrap();//работает, так как первый код снимает предыдующую
        GameObject.Find("UI").GetComponent<UIManager>().BtnNoMoney();
        // Removes any trap preview the camera still holds from an earlier selection before a new
        // one can start.
        GameObject.Find("2d Camera").GetComponent<cameraController>().DestroyObj();
       

        if (costTrap <= VariableStatic.instance.steel)
        {
            // The switch matches the GameObject's name; a button with any other name highlights no
            // tiles but is still selected below.
            switch (name)
            {
                case "BtnBomb":
                    GameObject.Find("UI").GetComponent<UIManager>().switchTiles("bomb");//количество тайлов и баррикад
                    break;
                case "BtnSpikes":
                    GameObject.Find("UI").GetComponent<UIManager>().switchTiles("other");//количество тайлов и баррикад
                    break;
                case "BtnSaw":
                    GameObject.Find("UI").GetComponent<UIManager>().switchWallTilesAll();
                    break;
                case "BtnArbalet":
                    GameObject.Find("UI").GetComponent<UIManager>().switchWallTilesRightLeft();
                    break;
                case "BtnFreight":
                    GameObject.Find("UI").GetComponent<UIManager>().switchWallTilesDown();
                    break;

            }

            OnClick = true;
            gameObject.GetComponent<Image>().color = colSelect;
            // Moves the selected button 20 units left, using the offset set in Start, so it stands
            // out from the others.
            transform.localPosition = transform.localPosition + offsetSelected;
            transform.localScale = Vector3.one * 1.1f;
            GameObject.Find("2d Camera").GetComponent<cameraController>().clickMenuTrap = true;
            GameObject.Find("2d Camera").GetComponent<cameraController>().create = true;
            GameObject.Find("2d Camera").GetComponent<cameraController>().costTrap = costTrap;
            
            // Whatever the camera still references is destroyed before obj is pointed at this
            // button's prefab.
            if (GameObject.Find("2d Camera").GetComponent<cameraController>().obj != null)
            {
                Destroy(GameObject.Find("2d Camera").GetComponent<cameraController>().obj);
            }

           // On its next hit frame, cameraController sees clickMenuTrap and create, spawns one
           // copy of this prefab, gives it costTrap and clears create.
           GameObject.Find("2d Camera").GetComponent<cameraController>().obj = pfbTrap;

        }
    }
        }
