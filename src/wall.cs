using System.Collections;
using UnityEngine;

/// <summary>
/// Barricade that stops enemies and loses damage lives per second, where damage is the number of
/// enemies that have touched it.
/// </summary>
public class wall : Obj
{
    int lives = VariableStatic.livesWall;
    int damage;
    bool readyAttack = false;

    public void CustomUpdate(float deltaTime)
    {
        if (lives <= 0 )
        {
            ObjsManager.instance.DestroyObj(GetComponent<Traps>());
        }
        if (readyAttack)
        {
            StartCoroutine(attack());
        }
    }

    void OnTriggerEnter(Collider other)
    {
        
        if (other.tag == "enemy" )
        {
           other.GetComponent<Movable>().speed = other.GetComponent<Monster>().speed = 0;
            // Damage only grows, since exiting enemies never lower it.
            damage++;
            // Only the first enemy starts the loop, which then goes on once a second.
            if (damage == 1)
            {
                readyAttack = true;
            }
            
        }
        
    }
    IEnumerator attack()
    {
        readyAttack = false;
        // lives starts at livesWall, so the barricade breaks after that many hits.
        lives -= damage;
        print(lives);
        yield return new WaitForSeconds(1);
        readyAttack = true;

    }


}
