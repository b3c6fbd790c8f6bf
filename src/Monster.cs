/*
 * Moves a monster along its assigned path and reacts to trigger contacts. It takes gold from the
 * cart, the gold bags or a gnome, switches to a carrying animation, reroutes toward an exit, and
 * is released at the exit. The private goldMonster field counts carried gold, and the shared
 * counts live on VariableStatic.
 */
using UnityEngine;
using System.Collections.Generic;

public class Monster : Obj {

	public float speed;
	public List<Vector2> path;
	public List<Vector2> pathCartCaveExit;
	public bool bMoving;
	public Vector2 target;
	private int goldMonster;

	void Awake () {
		ObjsManager.instance.AddObj(this);
	}
	
	/// <summary>
	/// Start runs after the spawner has assigned path and speed following Instantiate, so Movable
	/// receives the configured values.
	/// </summary>
	void Start () {
		gameObject.GetComponent<Movable>().speed = speed;
		gameObject.GetComponent<Movable> ().MoveByPath (path);
	}


	void OnTriggerEnter(Collider other) {
		if (other.name == "Cart") {
			// An empty cart and empty hands send the monster down pathCartCaveExit; otherwise it
			// follows the gnome's pathCartExit, first taking one gold if it carries none.
			if (VariableStatic.instance.ColGoldInTelega==0 && goldMonster==0){
				gameObject.GetComponent<Movable> ().MoveByPath (pathCartCaveExit);
			}
			else if (VariableStatic.instance.ColGoldInTelega>0 && goldMonster==0){
				VariableStatic.instance.ColGoldInTelega -=1;
				goldMonster++;
				gameObject.GetComponentInChildren<Animator>().SetTrigger("goblinWithGold");
				gameObject.GetComponent<Movable>().MoveByPath(GameObject.FindGameObjectWithTag("gnome").GetComponent<gnomes>().pathCartExit);
			}
			else if (goldMonster>0){
				gameObject.GetComponent<Movable>().MoveByPath(GameObject.FindGameObjectWithTag("gnome").GetComponent<gnomes>().pathCartExit);
			}
		}
		else if (other.name == "BagsGold"){
			if (VariableStatic.instance.ColGoldInCave!=0 && goldMonster==0){
				VariableStatic.instance.ColGoldInCave-=1;
				goldMonster++;
				gameObject.GetComponentInChildren<Animator>().SetTrigger("goblinWithGold");
			}
		}
		else if (other.tag == "gnome") {
			if (VariableStatic.instance.colGoldWithGnome != 0) {
				VariableStatic.instance.colGoldWithGnome--;
				goldMonster ++;
				gameObject.GetComponentInChildren<Animator>().SetTrigger("goblinWithGold");
			}
		}
		else if (other.gameObject.name == "exit"){
			gameObject.GetComponent<MonstersLives> ().DestroyMonster("free");
			other.GetComponentInChildren<doorExit>().CloseDoor();
		}
	}
}
