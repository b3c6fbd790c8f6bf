/*
 * Drives the in-level interface: the steel counter each tick, a two-second level banner, the pause
 * menu, the win and lose screens, star rating, saved progress, trap selling, game speed and trap
 * button states. It also tints tiles and walls to show where the held trap can go.
 * Direction-button clicks are forwarded to the wall stored in wallForTrapOnClick. Shared panels
 * and sell state come from PrefabsManager, and the counts come from VariableStatic.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;


public class UIManager : Obj{

	/// <summary>
	/// Set by wallForTraps.Clicks, so the ClickLeft, ClickRight, ClickUp and ClickDown buttons act
	/// on the wall clicked last.
	/// </summary>
	public GameObject wallForTrapOnClick;

	/// <summary>
	/// Called by ObjsManager each tick; it looks up the YourSteel text by name every time.
	/// </summary>
	public void CustomUpdate(float deltaTime){
		GameObject.Find ("YourSteel").GetComponent<Text> ().text = VariableStatic.instance.steel.ToString();
	}


	public void Start () {
		PrefabsManager.instance.panelLvl.SetActive (true);
		PrefabsManager.instance.LvlText.GetComponent<Text>().text = "Level " + ScenesManager.currentLevel.ToString();
		closePanelLvl();
	}

	private void closePanelLvl(){
		StartCoroutine (closePanelLvlTime ());
	}
	IEnumerator closePanelLvlTime(){
		yield return new WaitForSeconds(2.0f);
		PrefabsManager.instance.panelLvl.SetActive (false);
	}


	/// <summary>
	/// Clears the sell panel, highlights, button selection and the camera's held object before
	/// stopping the game, so nothing stays pending behind the menu.
	/// </summary>
	public void OpenMenu(){
		offSellTrap ();
		switchOff ();
		BtnNoMoney ();
		cameraController.instance.DestroyObj ();
		GameManager.instance.StopGame ();
		PrefabsManager.instance.menu.SetActive (true);

	}
	public void Continue(){
		PrefabsManager.instance.menu.SetActive (false);
		GameManager.instance.CountueGame ();
	}

	public void MainMenu(){
		ScenesManager.MainMenu();
	}
	public void Restart () {
		ScenesManager.ReloadLevel ();
	}
	public void Next () {
		ScenesManager.LoadNextLevel();
	}
	public void Exit () {
		Application.Quit ();
	}

	/// <summary>
	/// Resets timeScale to 1, undoing any x2 setting from Speed.
	/// </summary>
	public void Win () {
		PrefabsManager.instance.loseOrWin.SetActive (true);
		PrefabsManager.instance.win.SetActive (true);
		PrefabsManager.instance.lose.SetActive (false);
		Time.timeScale = 1;

		GameObject [] stars = GameObject.FindGameObjectsWithTag("stars");
		// Stars equal 3 minus the gold lost: starting gold 5 with 4 left in the cart gives 2 lit
		// stars, and a loss of 3 or more lights none.
		int col = 3-(VariableStatic.instance.StartColGold-VariableStatic.instance.ColGoldInTelega);
		if (col>0){
			for(int i = 0; i < col; i++){
				Image [] img = stars[i].GetComponentsInChildren<Image>();
				foreach (Image a in img){
					a.color = new Color(1,1,1,1);
				}
				stars[i].GetComponentInChildren<Animator>().Play("dance");
			}
		}

		// lvlWin defaults to 1; when the loaded level index is at least that value, the stored
		// value rises by one, e.g. no key on level 1 stores 2.
		int lvlEnter;
		int lvlNow = Application.loadedLevel;
		if (PlayerPrefs.HasKey("lvlWin")) {
			lvlEnter = PlayerPrefs.GetInt("lvlWin");
		}
		else{
			lvlEnter = 1;
		}

		if (lvlNow >= lvlEnter) { 
			PlayerPrefs.SetInt("lvlWin", lvlEnter+1);
			// A failed save is logged, not thrown.
			try {
				PlayerPrefs.Save();
			} catch (System.Exception ex) {
				Debug.Log("Got: " + ex);
			}
		}
	}
	public void Lose () {
		PrefabsManager.instance.loseOrWin.SetActive (true);
		PrefabsManager.instance.win.SetActive (false);
		PrefabsManager.instance.lose.SetActive (true);
	}



	public void SellLovushka(int costLov, GameObject obj){
		// The refund is half the cost with integer division, so a cost of 25 refunds 12.
		PrefabsManager.instance.cost = costLov /2;
		PrefabsManager.instance.costGameObject = obj;
		PrefabsManager.instance.PanelSell.transform.position = Camera.main.WorldToScreenPoint(obj.transform.position);

		PrefabsManager.instance.PanelSell.SetActive (true);
		PrefabsManager.instance.SellLovushkaText.GetComponent<Text> ().text = PrefabsManager.instance.cost.ToString();

	}
	/// <summary>
	/// Unregisters the trap's Traps component, destroys the object and credits the refund stored by
	/// SellLovushka.
	/// </summary>
	public void Sell(){
		ObjsManager.instance.DestroyObj(PrefabsManager.instance.costGameObject.GetComponent<Traps>());
		Destroy (PrefabsManager.instance.costGameObject);
		VariableStatic.instance.steel+= PrefabsManager.instance.cost;
		PrefabsManager.instance.PanelSell.SetActive (false);

	}
	public void ClosePanelSellLovushka(){
		PrefabsManager.instance.PanelSell.SetActive (false);
	}



	/// <summary>
	/// Toggles between 1x and 2x by the label's current text; any other label text leaves the speed
	/// unchanged.
	/// </summary>
	public void Speed() {
		switch(GameObject.Find ("PlaySpeedText").GetComponent<Text>().text){
		case "x1":
			Time.timeScale = 2;
			GameObject.Find ("PlaySpeedText").GetComponent<Text>().text = "x2";
			break;
		case "x2":
			Time.timeScale = 1;
			GameObject.Find ("PlaySpeedText").GetComponent<Text>().text = "x1";
			break;
		}
	}
	/// <summary>
	/// Resets every trap button to its unselected look and state, then marks those costing more
	/// than the current steel; called after steel changes.
	/// </summary>
	public void BtnNoMoney()
	{
		GameObject[] GameObjectBtnTrap = GameObject.FindGameObjectsWithTag ("TrapBtn");
		foreach (GameObject btnTrap in GameObjectBtnTrap) {
			btnTrap.transform.position = btnTrap.GetComponent<BtnTrap>().posUnselected;
			btnTrap.transform.localScale = btnTrap.GetComponent<BtnTrap>().scaleUnselected;
			btnTrap.GetComponent<BtnTrap>().OnClick = false;
			btnTrap.GetComponent<Image>().color = btnTrap.GetComponent<BtnTrap>().colUnselected;

			if (btnTrap.GetComponent<BtnTrap>().costTrap > VariableStatic.instance.steel) {
				btnTrap.GetComponent<Image>().color = btnTrap.GetComponent<BtnTrap>().colorNoMoney;
			}
		}
	}


	public void ClickLeft(){
		wallForTrapOnClick.GetComponent<wallForTraps> ().ClickLeft ();
	}
	public void ClickRight(){
		wallForTrapOnClick.GetComponent<wallForTraps> ().ClickRight ();
	}
	public void ClickUp(){
		wallForTrapOnClick.GetComponent<wallForTraps> ().ClickUp ();
	}
	public void ClickDown(){
		wallForTrapOnClick.GetComponent<wallForTraps> ().ClickDown ();
	}



	/// <summary>
	/// Lights the tiles still free for the given kind, other or bomb; occupied tiles keep their
	/// colour until switchOff resets them all.
	/// </summary>
	public void switchTiles(string trap){
		GameObject[] tilesAll = GameObject.FindGameObjectsWithTag ("Tile");
		foreach (GameObject tiles in tilesAll){
			if (tiles.GetComponentInChildren<SpriteRenderer>() != null){
				if (trap == "other"){
					if (tiles.GetComponent<Tile>().trapStay){
						tiles.GetComponentInChildren<SpriteRenderer>().material.color = new Color(0.568f,0.737f,1,1);
					}
				}
				else if (trap == "bomb"){
					if (tiles.GetComponent<Tile>().trapStayBomb){
						tiles.GetComponentInChildren<SpriteRenderer>().material.color = new Color(0.568f,0.737f,1,1);
					}
				}
			}
		}
	}
	/// <summary>
	/// The wall highlights match the placement rules in wallForTraps.Clicks: left or right ways for
	/// arbalet, any wall for Saw, down ways for Freight.
	/// </summary>
	public void switchWallTilesRightLeft(){
		GameObject[] wallsAll = GameObject.FindGameObjectsWithTag ("WallTrap");
		foreach (GameObject walls in wallsAll){
			if (walls.GetComponent<wallForTraps>().leftWay ||walls.GetComponent<wallForTraps>().rightWay){
				walls.GetComponentInChildren<SpriteRenderer>().material.color = new Color(0.7f,1.0f,0.59f,1);
			}
		}	
	}
	public void switchWallTilesAll(){
		GameObject[] wallsAll = GameObject.FindGameObjectsWithTag ("WallTrap");
		foreach (GameObject walls in wallsAll){
			walls.GetComponentInChildren<SpriteRenderer>().material.color = new Color(0.7f,1.0f,0.59f,1);

		}	
	}
	public void switchWallTilesDown(){
		GameObject[] wallsAll = GameObject.FindGameObjectsWithTag ("WallTrap");
		foreach (GameObject walls in wallsAll){
			if (walls.GetComponent<wallForTraps>().downWay){
				walls.GetComponentInChildren<SpriteRenderer>().material.color = new Color(0.7f,1.0f,0.59f,1);
			}
		}	
	}
	/// <summary>
	/// Returns every tile and wall to white, undoing all the highlight methods above.
	/// </summary>
	public void switchOff(){
		GameObject[] tilesAll = GameObject.FindGameObjectsWithTag ("Tile");
		foreach (GameObject tiles in tilesAll){
			if (tiles.GetComponentInChildren<SpriteRenderer>() != null){
				tiles.GetComponentInChildren<SpriteRenderer>().material.color = new Color(1,1,1,1);
			}
		}
		GameObject[] wallsAll = GameObject.FindGameObjectsWithTag ("WallTrap");
		foreach (GameObject walls in wallsAll){
			walls.GetComponentInChildren<SpriteRenderer>().material.color = new Color(1,1,1,1);
		}
	}



	/// <summary>
	/// GameObject.Find sees only active objects, so the panel is found and hidden only while it is
	/// shown.
	/// </summary>
	public void offSellTrap (){
		if (GameObject.Find("PanelSell") != null){
			GameObject.Find ("PanelSell").SetActive (false);
		}
	}
}
