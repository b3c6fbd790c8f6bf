/*
 * A spike trap. It keeps a list of the enemies inside its trigger. Each entry calls Attack, which
 * starts the damage loop unless one is already running. Each pass damages, flashes and slows every
 * monster in the list that still exists. It waits timeCol after any hit, or about one frame
 * otherwise, and then calls Attack again, so once started the loop keeps going.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class col : Obj
{
    public List<GameObject> monstersWithDamage;
    bool attackTime = true;
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "enemy")
        {
            // Attack runs before Add, and the coroutine body runs up to its first yield at once,
            // so the entering enemy is hit on a later pass.
            Attack();
            monstersWithDamage.Add(other.gameObject);
        }
    }
    void OnTriggerExit(Collider other)
    {
        if (other.tag == "enemy")
        {
            monstersWithDamage.Remove(other.gameObject);
        }
    }

    void Attack()
    {
        if (attackTime)
        {
            StartCoroutine(attack());
        }
    }
    IEnumerator attack()
    {
       
        foreach (GameObject monster in monstersWithDamage)
        {
            // Destroyed monsters stay in the list as null references and are skipped here.
            if (monster!=null)
            {
                gameObject.GetComponentInChildren<Animator>().SetTrigger("Attack");
                monster.GetComponent<MonstersLives>().lives -= VariableStatic.damageCol;
                monster.GetComponent<EffectMonsters>().DamageColor();
                monster.GetComponent<EffectMonsters>().ChangeSpeed(VariableStatic.littleSpeed, VariableStatic.timeLittleSpeed);
                // A single hit in the pass is enough to make the loop take the long timeCol wait.
                attackTime = false;
            }
        }
        
        if (!attackTime)
        {
            yield return new WaitForSeconds(VariableStatic.timeCol);
        }
        else
        {
            // Cleared while the loop waits too, so an enemy entering meanwhile starts no second loop.
            attackTime = false;
            yield return new WaitForSeconds(0);
        }
        attackTime = true;
        Attack();
    }
}
