/*
 * Holds the level's shared gold and steel counts as a singleton, plus static tuning values for
 * traps, walls, gnomes and steel pickups.
 */
using UnityEngine;

public class VariableStatic : MonoBehaviour {

	public static VariableStatic instance;
	void Awake(){
		instance = this;
		// Records the cave gold before play changes it; UIManager.Win compares against this value
		// to rate the level.
		StartColGold = ColGoldInCave;
	}

	/// <summary>
	/// Read and decremented by Monster when it touches the Cart object.
	/// </summary>
	public int ColGoldInTelega;
	public int colGoldWithGnome;
	public float speedGnome = 1;
	public int ColGoldInCave = 5;
	public int StartColGold;


	/// <summary>
	/// Spent when traps are placed, and credited by steel pickups and sales.
	/// </summary>
	public int steel = 100;


	//Trap
	public static int damageArbalet = 15;
	public static int timeArbalet = 1;
	public static float speedProjectile = 4;
	public static int damageBomba = 10;
	public static int timeBomb = 2;
	public static float BombRange = 2;
	public static int damageCol = 10;
	public static int timeCol = 3;
	public static float littleSpeed = 0.7f;
	public static int timeLittleSpeed = 5;
	public static int damageSaw = 2;
	public static float timeSaw = 0.3f;
	public static int damageFreight = 5;
	public static int timeFreight = 2;
	public static float speedProjectileFreight = 4;

	public static int damageFiregun = 50;
	public static int timeFiregun = 2;
	public static float speedFiregun = 2;

	public static int livesWall = 10;

	public static int damageCapcan = 50;
	public static int timeCapcan = 1;


	public static float FallGnomeTime = 1.5f;
	public static float speedSteel = 9;

}
