/*
 * A trap that drops projectiles. While ready, each tick casts a ray straight down. If the first
 * collider hit has a Monster, the trap spawns a projectileFreight at its own position and waits
 * timeFreight. If nothing is found, readyAttack is restored at once, so the trap looks again on
 * the next tick.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class freight : Obj
{
    bool readyAttack = true;
    public GameObject pfbProjectail;
    public LayerMask Mask;
    public void CustomUpdate(float deltaTime)
    {
        if (readyAttack)
        {
            StartCoroutine(attack());
        }
        
    }

    IEnumerator attack()
    {
        
        readyAttack = false;
        if (FindEnemy()==true)
        {
            pfbProjectail.transform.position = transform.position;
            // parent is set on the prefab before Instantiate so the copy carries it;
            // projectileFreight compares names with it to tell when it has left this trap.
            pfbProjectail.GetComponent<projectileFreight>().parent = gameObject;
            Instantiate(pfbProjectail);
            yield return new WaitForSeconds(VariableStatic.timeFreight);
        }
        readyAttack = true;
       
    }

    bool FindEnemy()
    {
        bool finded = false;
        RaycastHit hit;
        Ray ray = new Ray(transform.position, new Vector3(0,-1,0)); //сам луч
        // The ray is limited to 100 units and to the Mask layers, and only the nearest hit counts,
        // so anything on those layers in between blocks the shot.
        bool raybool = Physics.Raycast(ray, out hit, 100, Mask); //проверка попадания в мап
        if (raybool && hit.collider.GetComponent<Monster>() != null)
        {
            finded = true;
        }


        return finded;
    }
}
