using System.Collections;
using UnityEngine;

/// <summary>
/// Barricade that stops enemies and loses damage lives per second, where damage is the number of
/// enemies that have touched it.
/// </summary>
public class wall : Obj
{
    int lives;
    int damage;
    bool readyAttack = false;

    public void CustomUpdate(float deltaTime)
    {
        if (lives <= 0 )
        {
            Destroy(gameObject);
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
           other.GetComponent<Monster>().speed = 0;
            // Damage only grows, since exiting enemies never lower it.
            damage++;
            readyAttack = true;
            
        }
        
    }
    IEnumerator attack()
    {
        readyAttack = false;
        // lives starts at 0, so the first tick already makes it non-positive and the next update
        // destroys the barricade.
        lives -= damage;
        print(lives);
        yield return new WaitForSeconds(1);
        readyAttack = true;

    }


}
