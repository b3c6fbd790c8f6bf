/*
 * Tracks a monster's lives, drops a metal pickup worth moneyForMurder at zero, and removes the
 * monster from ObjsManager, after an animation when one is present.
 */
using UnityEngine;
using System.Collections;


public class MonstersLives : MonoBehaviour {
	public int lives;
	private bool delete;
	public int moneyForMurder;


	/// <summary>
	/// The delete flag limits the drop and death sequence to one run while the 0.7 s removal delay
	/// elapses.
	/// </summary>
	public void CustomUpdate(float deltaTime){
		if (lives <= 0 && !delete) {
			if (moneyForMurder!=0){
				GameObject metal = PrefabsManager.instance.metal;
				metal.GetComponent<steel>().colSteel = moneyForMurder;
				metal.transform.position = transform.position;
				Instantiate (metal, metal.transform.position, metal.transform.rotation);
			}
			delete = true;
			DestroyMonster("die");
		}
	}

	/// <summary>
	/// Without a child Animator the monster is removed at once; with one, any action waits 0.7 s,
	/// but only die and free change the animation.
	/// </summary>
	public void DestroyMonster(string action){
		if (gameObject.GetComponentInChildren<Animator>() != null) {
			if (action == "die") {
				gameObject.GetComponentInChildren<Animator> ().SetTrigger ("goblinDead");
			}
			else if (action == "free") {
				gameObject.GetComponentInChildren<Animator> ().Play ("GoblinFree");
			}
			StartCoroutine (DestroyMonsterTime());
		}
		else{
			ObjsManager.instance.DestroyObj(gameObject.GetComponent<Monster>());
		}
	}
	IEnumerator DestroyMonsterTime(){
		yield return new WaitForSeconds(0.7f);
		ObjsManager.instance.DestroyObj(gameObject.GetComponent<Monster>());
	}
}
