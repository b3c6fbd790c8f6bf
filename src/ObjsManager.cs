/*
 * Keeps a registry of scene objects and drives per-frame logic by calling CustomUpdate on each
 * registered component type in a fixed order. Traps and projectiles run first, then the spawner,
 * monster lives and the UI. Movement, steel pickups, the cart and the gold bags follow. Components
 * are found by scanning the registry, so an object takes part only from AddObj or InitObjsList
 * until DestroyObj removes it.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObjsManager : MonoBehaviour {
	public static ObjsManager instance;
	public List<Obj> objs;
	void Awake(){
		instance = this;
	}

	public void AddObj (Obj obj){
		objs.Add (obj);
	}

	/// <summary>
	/// Removes the object from the registry before destroying it, so scans for later groups in the
	/// same frame skip it.
	/// </summary>
	public void DestroyObj (Obj obj){
		objs.Remove (obj);
		Destroy (obj.gameObject);
	}


	void Start () {
		InitObjsList ();
	}

	/// <summary>
	/// Each group is copied into a fresh list first, so an object removed during its group's loop
	/// does not disturb that iteration.
	/// </summary>
	public void CustomUpdate(float deltaTime){
		List<BtnTrap> BtnTrapAll = GetAllComponents<BtnTrap>();
		foreach (BtnTrap BtnTrapn in BtnTrapAll) {
			BtnTrapn.CustomUpdate(deltaTime);
		}
		List<arbalet> arbaletAll = GetAllComponents<arbalet>();
		foreach (arbalet arbaletn in arbaletAll) {
			arbaletn.CustomUpdate(deltaTime);
		}
		List<projectileArbalet> projectileArbaletAll = GetAllComponents<projectileArbalet>();
		foreach (projectileArbalet projectileArbaletn in projectileArbaletAll) {
			projectileArbaletn.CustomUpdate(deltaTime);
		}
		List<freight> freightAll = GetAllComponents<freight>();
		foreach (freight freightn in freightAll) {
			freightn.CustomUpdate(deltaTime);
		}
		List<projectileFreight> projectileFreightAll = GetAllComponents<projectileFreight>();
		foreach (projectileFreight projectileFreightn in projectileFreightAll) {
			projectileFreightn.CustomUpdate(deltaTime);
		}
		List<fragment> fragmentAll = GetAllComponents<fragment>();
		foreach (fragment fragmentn in fragmentAll) {
			fragmentn.CustomUpdate(deltaTime);
		}
		List<Saw> sawAll = GetAllComponents<Saw>();
		foreach (Saw sawn in sawAll) {
			sawn.CustomUpdate(deltaTime);
		}
		List<Firegun> FiregunAll = GetAllComponents<Firegun>();
		foreach (Firegun Firegunn in FiregunAll) {
			Firegunn.CustomUpdate(deltaTime);
		}
		List<fireball> fireballAll = GetAllComponents<fireball>();
		foreach (fireball fireballn in fireballAll) {
			fireballn.CustomUpdate(deltaTime);
		}
		List<capcan> capcanAll = GetAllComponents<capcan>();
		foreach (capcan capcann in capcanAll) {
			capcann.CustomUpdate(deltaTime);
		}
		List<wall> wallAll = GetAllComponents<wall>();
		foreach (wall walln in wallAll) {
			walln.CustomUpdate(deltaTime);
		}
		List<MonstersSpawner> MonstersSpawnerAll = GetAllComponents<MonstersSpawner>();
		foreach (MonstersSpawner MonstersSpawnern in MonstersSpawnerAll) {
			MonstersSpawnern.CustomUpdate(deltaTime);
		}
		List<MonstersLives> MonstersLivesAll = GetAllComponents<MonstersLives>();
		foreach (MonstersLives MonstersLivesn in MonstersLivesAll) {
			MonstersLivesn.CustomUpdate(deltaTime);
		}
		UI.CustomUpdate (deltaTime);
		List<Movable> MovableAll = GetAllComponents<Movable>();
		foreach (Movable Movablen in MovableAll) {
			Movablen.CustomUpdate(deltaTime);
		}
		List<steel> steelAll = GetAllComponents<steel>();
		foreach (steel steeln in steelAll) {
			steeln.CustomUpdate(deltaTime);
		}
		cart.CustomUpdate(deltaTime);
		bagsGold.CustomUpdate(deltaTime);
	}

	/// <summary>
	/// These accessors return the first registered match; with none registered, indexing the empty
	/// list throws ArgumentOutOfRangeException.
	/// </summary>
	public gnomes gnome{
		get{ return GetAllComponents<gnomes>()[0];}
	}
	public UIManager UI{
		get{ return GetAllComponents<UIManager>()[0];}
	}
	public BagsGold bagsGold{
		get{ return GetAllComponents<BagsGold>()[0];}
	}
	public Cart cart{
		get{ return GetAllComponents<Cart>()[0];}
	}


	/// <summary>
	/// Runs at Start and from the inspector's context menu, replacing the list with every Obj in
	/// the scene, so entries added earlier by Awake calls are not duplicated.
	/// </summary>
	[ContextMenu("InitObjsList")]
	private void InitObjsList(){
		objs = new List<Obj>();
		Obj [] objsAll = FindObjectsOfType<Obj>();
		foreach (Obj obj in objsAll){
			AddObj(obj);
		}
	}
	[ContextMenu("SnapAllObjs")]
	public void SnapAllObjs(){
		foreach (Obj obj in objs){
			obj.Snap();
		}
	}

	/// <summary>
	/// Returns matches in registry order and skips objects that lack T.
	/// </summary>
	public List<T> GetAllComponents<T> () where T : MonoBehaviour {
		List<T> components = new List<T> ();
		foreach (Obj obj in objs) {
			T component = obj.GetComponent<T> ();
			if (component != null) {
				components.Add (component);
			}
		}
		return components;
	}
}
