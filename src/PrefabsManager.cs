/*
 * Holds scene references to prefabs and UI panels as a singleton set in Awake.
 */
using UnityEngine;

public class PrefabsManager : MonoBehaviour {
	public static PrefabsManager instance;

	public GameObject metal;
	public GameObject projectileArbalet;
	public GameObject projectileFreight;
	public GameObject goblinSputum;

	public GameObject loseOrWin;
	public GameObject lose;
	public GameObject win;
	public GameObject menu;

	public GameObject PanelSell;
	public GameObject SellLovushkaText;
	public GameObject panelLvl;
	public GameObject LvlText;
	/// <summary>
	/// cost and costGameObject carry the refund and its target from UIManager.SellLovushka to Sell.
	/// </summary>
	public int cost;
	public GameObject costGameObject;

	public GameObject panelChooseWayTrap;
	public GameObject BtnLeft;
	public GameObject BtnRight;
	public GameObject BtnUp;
	public GameObject BtnDown;

	
	void Awake(){
		instance = this;
	}
}
