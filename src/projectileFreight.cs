/*
 * A falling projectile. It registers with ObjsManager, records where it started and plays Drop.
 * Until it strikes, it moves along its local -Y axis each tick. Damage grows with the distance
 * fallen. Touching a wall, or a WallTrap after it has left its launcher, stops it, plays Strike
 * and unregisters it 0.3 seconds later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class projectileFreight : Obj
{
    public GameObject parent;
    public bool exitParent;
    Vector2 startPount;
    bool deleter;
    public bool UseDamageProgress;

    void Awake()
    {
        ObjsManager.instance.AddObj(this);
        startPount = transform.position;
        gameObject.GetComponentInChildren<Animator>().SetTrigger("Drop");
    }
    public void CustomUpdate(float deltaTime)
    {
        if (!deleter)
        {
            transform.Translate(new Vector2(0, -VariableStatic.speedProjectileFreight) * Time.deltaTime);
        }

    }
    void OnTriggerExit(Collider other)
    {
        // Matching by name lets the projectile ignore the collider of the trap that launched it
        // until it has moved clear.
        if(other.name == parent.name)
        {
            exitParent = true;
        }
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "enemy")
        {
            // The multiplier is the rounded distance plus one: after falling 2.6 units it is 4,
            // and at the start point it is 1.
            var length = Mathf.RoundToInt(Vector2.Distance(startPount, transform.position))+1;
            other.GetComponent<EffectMonsters>().DamageColor();
            other.GetComponent<MonstersLives>().lives -= VariableStatic.damageFreight*length;
            
        }

        if (other.tag == "wall" | (other.tag == "WallTrap" && exitParent == true))
        {
            StartCoroutine(DeleterTimer());
            // deleter stops the movement in CustomUpdate while the Strike animation plays during
            // the 0.3 second delay.
            deleter = true;
            gameObject.GetComponentInChildren<Animator>().SetTrigger("Strike");

        }
        
    }
    IEnumerator DeleterTimer()
    {
        yield return new WaitForSeconds(0.3f);
        ObjsManager.instance.DestroyObj(this);
    }
}
