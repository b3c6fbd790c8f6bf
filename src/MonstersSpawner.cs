/*
 * Spawns monsters wave by wave along shared paths. After ClickDoor is set, timeToNextWave counts
 * down; then each tick starts at most one spawn coroutine, guarded by readynow. Each run spawns
 * the next monster and waits monsterPeriod. A finished wave waits wavePeriod, and the last one
 * clears ClickDoor and letsGo.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

[Serializable]
public class Wave {
	public List<GameObject> monsters;
	/// <summary>
	/// Steel reward for each monster, indexed in parallel with monsters, so it needs at least as
	/// many entries.
	/// </summary>
	public List<int> steelForMurder;
	public float monsterPeriod = 2;
	
	public int Count {
		get {
			return monsters.Count;
		}
	}
	
}
public class MonstersSpawner : Obj {
	public static MonstersSpawner instance;
	public List<Vector2> path;
	public List<Vector2> pathCartCaveExit;
	public List<Wave> waves;
	public float wavePeriod = 5;
	
	public int iNextWave;
	
	private bool readynow = true;
	public float timeToNextWave;
	
	private int iNextMonsterInWave;
	
	public bool letsGo;
	public int wave;

	public bool ClickDoor;

	public GameObject SteelMonsters;
	public bool CreateSteel;


	void Awake(){
		instance = this;
	}

	public void CustomUpdate(float deltaTime){
		if (ClickDoor) {
			timeToNextWave -= Time.deltaTime;
			if (timeToNextWave <= 0) {
				letsGo = true;
			}
		}
		if (letsGo) {
			createMonsters ();
		}
	}

	void createMonsters () {
		if ((0 >= timeToNextWave) && readynow) {
			StartCoroutine (generateMonsters ());
		}
	}
	
	IEnumerator generateMonsters () {
		if (waves.Count -1 == wave && waves[wave].monsters.Count == iNextMonsterInWave){
			ClickDoor = false;
			letsGo = false;
		}
		else{
			readynow = false;
			// E.g. three monsters with monsterPeriod 2 spawn at 0, 2 and 4 s; the run starting at
			// 6 s finds the wave exhausted and waits wavePeriod 5, so the next wave begins at 11
			// s.
			if (iNextMonsterInWave == waves [wave].monsters.Count) {
				iNextMonsterInWave = 0;
				wave ++;
				timeToNextWave = wavePeriod;
				yield return new WaitForSeconds(wavePeriod);
			}
			GameObject monster = Instantiate (waves [wave].monsters[iNextMonsterInWave],transform.position,waves [wave].monsters[iNextMonsterInWave].transform.rotation) as GameObject;
			monster.GetComponent<MonstersLives>().moneyForMurder = waves[wave].steelForMurder[iNextMonsterInWave];
			monster.GetComponent<Monster>().path = path;
			monster.GetComponent <Monster>().pathCartCaveExit = pathCartCaveExit;
			
			yield return new WaitForSeconds(waves[wave].monsterPeriod);
			readynow = true;
			iNextMonsterInWave ++;
		}
	}
}
