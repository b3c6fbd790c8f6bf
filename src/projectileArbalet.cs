/*
 * Moves a crossbow bolt on each update, damages the first enemy it touches and removes itself on
 * walls.
 */
using UnityEngine;

public class projectileArbalet : Obj
{
    public GameObject parent;

    public bool exitParent;

    public int side = 1;
    float speed;
    
    void Awake()
    {
        ObjsManager.instance.AddObj(this);
    }

    public void CustomUpdate(float deltaTime)
    {
        // Translate works in local space, so the bolt flies along its own negative x and follows
        // the rotation it was spawned with.
        transform.Translate(new Vector2(-VariableStatic.speedProjectile, 0) * Time.deltaTime);
    }

    void OnTriggerExit(Collider other)
    {
        if(other.name == parent.name)
        {
            exitParent = true;
        }
        
    }

    void OnTriggerEnter(Collider other)
    {

        if (other.tag == "enemy")
        {
            other.GetComponent<EffectMonsters>().DamageColor();
            other.GetComponent<MonstersLives>().lives -= VariableStatic.damageArbalet;
            ObjsManager.instance.DestroyObj(this);
            Destroy(gameObject);
        }

        // A WallTrap collider stops the bolt only once exitParent is set, which happens when the
        // bolt leaves a collider named like its parent.
        if (other.tag == "wall" || (other.tag == "WallTrap" && exitParent))
        {
            ObjsManager.instance.DestroyObj(this);
            Destroy(gameObject);
        }
    }
}
