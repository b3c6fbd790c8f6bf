/*
 * Spins the saw on each update and damages every enemy inside its trigger on a repeating timer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Saw : Obj
{
    public List<GameObject> monstersWithDamage;
    bool attackTime = true;

    public void CustomUpdate(float deltaTime)
    {
        // Turns one degree per call, so the spin rate follows the update rate rather than
        // deltaTime.
        transform.Rotate(new Vector3 (0, 0, -1));

    }

    void OnTriggerEnter (Collider other)
    {
        if(other.tag == "enemy")
        {
            monstersWithDamage.Add(other.gameObject);
        }

        // Any collider that enters, enemy or not, calls Attack; the attackTime flag keeps only one
        // damage loop running.
        Attack();
    }

    void OnTriggerExit (Collider other)
    {
        if (other.tag == "enemy")
        {
            monstersWithDamage.Remove(other.gameObject);
        }
    }

    void Attack()
    {
        if(attackTime)
        {
            StartCoroutine(attack());
        }
    }

    IEnumerator attack()
    {
        attackTime = false;

        foreach(var monster in monstersWithDamage)
        {
            if(monster != null)
            {
                monster.GetComponent<MonstersLives>().lives -= VariableStatic.damageSaw;
                monster.GetComponent<EffectMonsters>().DamageColor();
            }
        }

        // After the wait the coroutine re-arms and calls Attack again, so once started it hits
        // whoever is in the list every timeSaw seconds.
        yield return new WaitForSeconds(VariableStatic.timeSaw);

        attackTime = true;
        Attack();
    }
}
