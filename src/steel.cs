/*
 * A registered pickup: a click sends it toward the MenuSteel icon, and on arrival it adds colSteel
 * to the player's steel.
 */
using UnityEngine;
using System.Collections.Generic;

public class steel : Obj {
	
	void Awake () {
		ObjsManager.instance.AddObj (this);
	}
	
	public int colSteel;
	float speed;
	
	public List<Vector2> endPath;
	bool click;
	public void OnClick () {
		// Converts the icon's screen point to world space, and the Vector2 slot drops z.
		endPath[0] = Camera.main.ScreenToWorldPoint (GameObject.Find("MenuSteel").transform.position);
		gameObject.GetComponent<Movable>().speed = VariableStatic.speedSteel;
		gameObject.GetComponent<Movable> ().MoveByPath (endPath);
		click = true;
	}
	public void CustomUpdate(float deltaTime){
		if (click) {
			// Unity's Vector2 equality is approximate, so arriving within a tiny distance counts.
			if (endPath[0] == new Vector2 (transform.position.x, transform.position.y)) {
				DestroySteel ();
			}
		}
	}
	
	private void DestroySteel(){
		VariableStatic.instance.steel += colSteel;
		GameObject.Find ("UI").GetComponent<UIManager>().BtnNoMoney();
		ObjsManager.instance.DestroyObj (this);
	}
}
