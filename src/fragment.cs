/*
 * A bomb fragment. Awake registers it with ObjsManager and records its start point. Start picks a
 * direction from z. The first eight CustomUpdate calls push the rigidbody along that direction,
 * and after that it coasts. It damages enemies it touches, and removes itself once timeBomb has
 * run out or it has moved farther than BombRange on either axis.
 */
using UnityEngine;

public class fragment : Obj
    {
    int i;
    public int z;
    Vector2 naprav;
        int damage;
        float timeDestroy;
        float range;
        Vector3 Startloc;

        // Use this for initialization
        void Awake()
        {
            timeDestroy = VariableStatic.timeBomb;
            range = VariableStatic.BombRange;
            ObjsManager.instance.AddObj(this);
            // Awake runs inside Instantiate, after bomba has placed the prefab at the bomb, so
            // Startloc is the bomb's position; z is set only afterwards, which is why the
            // direction is chosen in Start.
            Startloc = GetComponent<Obj>().GetCoords();
        }

        void Start()
        {
            damage = VariableStatic.damageBomba;
        // The mapping is z 0 to (-1,-0.5), 1 to (-1,0.5), 2 and 5 to (1,0.5), and 3 to (1,-0.5);
        // any other z leaves naprav at zero, so the fragment is never pushed.
        if (z == 5)
        {
            naprav = new Vector3(1, 0.5f, 0);
        }
        else if(z == 2)
        {
            naprav = new Vector3(1, 0.5f, 0);

        }
        else if(z ==3)
        {
            naprav = new Vector3(1, -0.5f, 0);
        }
        else if(z==1)
        {
            naprav = new Vector3(-1, 0.5f, 0);
        }
        else if (z == 0)
        {
            naprav = new Vector3(-1, -0.5f, 0);
        }
       
    }
    public void CustomUpdate(float deltaTime)
        {
         if(i <8)
        {
            // The push is a force of naprav times 50, applied on each of the first eight ticks; i
            // counts those ticks.
            rigidbody.AddForce(naprav * 50);
            i++;
        }
            timeDestroy -= Time.deltaTime;
            // Each axis is checked on its own: with range 3 and a start x of 0, a fragment at
            // x=3.2 is removed even if y has not changed.
            if (timeDestroy <= 0 || Mathf.Abs(transform.position.x - Startloc.x) > range || Mathf.Abs(transform.position.y - Startloc.y) > range)
            {
                DestroyObj();
            }
        }
    
    void OnTriggerEnter (Collider other)
    {
        if (other.tag == "enemy")
        {
            other.GetComponent<MonstersLives>().lives -= damage;
            other.GetComponent<EffectMonsters>().DamageColor();
        }
    }
    void DestroyObj()
        {
            ObjsManager.instance.DestroyObj(this);
            Destroy(this);
        }
    }
