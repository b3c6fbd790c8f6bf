/*
 * Places the trap held by the TrapMouse object on this wall when clicked, if the trap can be built
 * on walls. Saw goes on any wall and Freight only where downWay is set. Arbalet needs a left or
 * right way and asks the player to pick a side when both are open.
 */
using UnityEngine;
using GameAnalyticsSDK;

public class wallForTraps : Obj {

	private int costTrap;
	public GameObject Trap;
	public bool leftWay;
	public bool rightWay;
	public bool upWay;
	public bool downWay;
	public GameObject trapNew;


	public void Clicks(){
		if(GameObject.FindGameObjectWithTag ("TrapMouse") != null && GameObject.FindGameObjectWithTag ("TrapMouse").GetComponent<Traps> ().trap.GetComponent<Traps> ().buildOnWall == true){
			Trap = GameObject.FindGameObjectWithTag ("TrapMouse").GetComponent<Traps>().trap;
			GA.API.Design.NewEvent("lvl" + ScenesManager.currentLevel + ":"+Trap.name, 1);
			costTrap = GameObject.FindGameObjectWithTag ("TrapMouse").GetComponent<Traps> ().costTrap;
			Trap.transform.position = this.transform.position;
			Trap.GetComponent<Traps>().costTrap = costTrap;
			// Registers this wall with UIManager so the panel's direction buttons call back into
			// it.
			GameObject.Find("UI").GetComponent<UIManager>().wallForTrapOnClick = this.gameObject;
			switch (GameObject.FindGameObjectWithTag ("TrapMouse").GetComponent<Traps> ().trap.name)
			{
			case "Saw":
				CreateTrap ();
				break;
			case "arbalet":
				if (leftWay || rightWay) {
					LeftRight();
				}
				break;
			case "Freight":
				if (downWay) {
					CreateTrap ();
				}
				break;
			}
		}
	}

	private void LeftRight(){
		// With both ways open, the panel shows left and right buttons and the build waits for
		// ClickLeft or ClickRight; with one way the trap is built at once and rotated if that way
		// is right.
		if (leftWay && rightWay) {
			PrefabsManager.instance.panelChooseWayTrap.transform.position = Camera.main.WorldToScreenPoint (this.transform.position);
			PrefabsManager.instance.panelChooseWayTrap.SetActive (true);
			if (leftWay) {
				PrefabsManager.instance.BtnLeft.SetActive (true);
			}
			if (rightWay) {
				PrefabsManager.instance.BtnRight.SetActive (true);
			}
		} else if (rightWay){ 
			CreateTrap();
			RotationRight();
		}
		else{
			CreateTrap();
		}
	}
	public void RotationRight(){
		if (trapNew.GetComponent<rotationTrap>() != null){
			trapNew.GetComponent<rotationTrap>().Rotation("right");
		}
	}

	public void ClickLeft(){
		CreateTrap ();
		ClosePanelChooseWayTrap ();
	}
	public void ClickRight(){
		CreateTrap ();
		RotationRight();
		ClosePanelChooseWayTrap ();
	}
	/// <summary>
	/// Up and down rotate the held trap object by -90 and 90 degrees about z before the copy is
	/// made.
	/// </summary>
	public void ClickUp(){
		Trap.transform.Rotate (0,0,-90);
		CreateTrap();
		ClosePanelChooseWayTrap ();
	}
	public void ClickDown(){
		Trap.transform.Rotate (0,0,90);
		CreateTrap();
		ClosePanelChooseWayTrap ();
	}


	public void CreateTrap(){
		trapNew = Instantiate (Trap) as GameObject;
		
		VariableStatic.instance.steel -= costTrap;

		// If the remaining steel cannot pay for another such trap, the buttons are refreshed and
		// the camera's held object is dropped; e.g. 100 steel at cost 40 leaves 60, and the next
		// build leaves 20, which ends placement.
		if (costTrap > VariableStatic.instance.steel) {
			GameObject.Find("UI").GetComponent<UIManager>().BtnNoMoney();
			Destroy (GameObject.Find ("2d Camera").GetComponent<cameraController> ().obj);
		}
	}

	public void ClosePanelChooseWayTrap(){
		PrefabsManager.instance.BtnLeft.SetActive (false);
		PrefabsManager.instance.BtnRight.SetActive (false);
		PrefabsManager.instance.BtnUp.SetActive (false);
		PrefabsManager.instance.BtnDown.SetActive (false);
		PrefabsManager.instance.panelChooseWayTrap.SetActive (false);
	}
}
