/*
 * Applies timed effects to a monster: an optional spit spawned one second after Start, a temporary
 * speed multiplier, and a brief red tint. Each effect runs as a coroutine that later restores or
 * finishes the change.
 */
using UnityEngine;
using System.Collections;

public class EffectMonsters : MonoBehaviour {
	public bool sputumSpeedingUp;
	
	void Start () {
		if (sputumSpeedingUp){
			Sputum ();
		}
	}

	void Sputum(){
		StartCoroutine (SputumTime ());
	}
	/// <summary>
	/// Moves the shared prefab to this monster's position before instantiating it, so the copy
	/// appears where the monster stands.
	/// </summary>
	IEnumerator SputumTime(){
		yield return new WaitForSeconds(1.0f);
		PrefabsManager.instance.goblinSputum.transform.position = this.transform.position;
		Instantiate(PrefabsManager.instance.goblinSputum);
	}


	public void ChangeSpeed(float persent, float time){
		// The multiplier applies only while Movable's speed still equals the Monster's base speed,
		// so slows never stack; e.g. base 2 with persent 0.7 gives 1.4 until the timer restores 2.
		if (gameObject.GetComponent<Movable>().speed == gameObject.GetComponent<Monster>().speed){
			gameObject.GetComponent<Movable>().speed *= persent;
			StartCoroutine (timeLittleSpeed (time));
		}
	}
	IEnumerator timeLittleSpeed(float time){
		yield return new WaitForSeconds(time);
		gameObject.GetComponent<Movable>().speed = gameObject.GetComponent<Monster>().speed;
	}


	public void DamageColor(){
		StartCoroutine (timeDamageColors ());
	}
	IEnumerator timeDamageColors(){
		SpriteRenderer[] spriteRenderers = transform.GetComponentsInChildren<SpriteRenderer>();
		foreach (SpriteRenderer spriteRenderer in spriteRenderers){
			spriteRenderer.color = new Color(0.98f, 0.19f, 0.19f, 1);
		}
		yield return new WaitForSeconds(0.3f);
		foreach (SpriteRenderer spriteRenderer in spriteRenderers){
			spriteRenderer.color = new Color(1, 1, 1, 1);
		}
	}

}
