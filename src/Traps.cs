/*
 * Holds a trap's price, build-place flags and tile, and registers the trap with ObjsManager on
 * Awake.
 */
using UnityEngine;

public class Traps : Obj
{
    public int costTrap;
    public GameObject trap;

    public bool buildOnTile;
    public bool buildOnWall;
    
    public GameObject tile;

    void Awake()
    {
        ObjsManager.instance.AddObj(this);
    }
}
