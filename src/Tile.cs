/*
 * Places the trap held by the TrapMouse object onto this tile when clicked, recording occupancy so
 * each tile takes at most one bomb and one other trap.
 */
using UnityEngine;
using GameAnalyticsSDK;

public class Tile : Obj {
	
	private int costTrap;
	public GameObject Trap;

	public bool trapStay = true;
	public bool trapStayBomb = true;

	public void Clicks(){
		if(GameObject.FindGameObjectWithTag ("TrapMouse")!= null){
		Trap = GameObject.FindGameObjectWithTag ("TrapMouse").GetComponent<Traps> ().trap;
			
			if ((Trap.name != "bomb" && trapStay == true) || (Trap.name == "bomb" && trapStayBomb == true)) {
				if (GameObject.FindGameObjectWithTag ("TrapMouse") != null && GameObject.FindGameObjectWithTag ("TrapMouse").GetComponent<Traps> ().trap.GetComponent<Traps> ().buildOnTile == true) {
					if (Trap.name == "bomb") {
						trapStayBomb = false;
					} else {
						trapStay = false;
					}
					// Logs a GameAnalytics design event named from the level and the trap, such as
					// lvl3:Saw.
					GA.API.Design.NewEvent("lvl" + ScenesManager.currentLevel + ":"+Trap.name, 1);
					costTrap = GameObject.FindGameObjectWithTag ("TrapMouse").GetComponent<Traps> ().costTrap;
					// The held prefab gets this position and the cost before Instantiate, so the
					// copy starts on this tile with that cost.
					Trap.transform.position = this.transform.position;
					Trap.GetComponent<Traps> ().costTrap = costTrap;
					Trap = Instantiate (Trap) as GameObject;
					Trap.GetComponent<Traps> ().tile = this.gameObject;
					VariableStatic.instance.steel -= costTrap;
				}
			}
		}
	}

}
