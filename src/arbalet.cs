/*
 * Fires a projectile when a raycast finds a monster along the trap's facing, then waits out a
 * cooldown.
 */
using UnityEngine;
using System.Collections;

public class arbalet : Obj
{
    bool readyAttack = true;
    public LayerMask Mask;

    public void CustomUpdate(float deltaTime)
    {
        if(readyAttack)
        {
            StartCoroutine(attack());
        }
    }

    IEnumerator attack()
    {
        // Cleared before the check so CustomUpdate starts no second coroutine; with no enemy it is
        // set back at once and the check repeats on the next update.
        readyAttack = false;

        if (FindEnemy())
        {
            // These writes change the shared prefab itself, so the clone made by Instantiate
            // copies this position, side and parent.
            PrefabsManager.instance.projectileArbalet.transform.position = transform.position;
            PrefabsManager.instance.projectileArbalet.GetComponent<projectileArbalet>().side = gameObject.GetComponent<rotationTrap>().sides;
            PrefabsManager.instance.projectileArbalet.GetComponent<projectileArbalet>().parent = gameObject;
            Instantiate(PrefabsManager.instance.projectileArbalet, transform.position, transform.rotation);
            GetComponentInChildren<Animator>().SetTrigger("Shoot");

            yield return new WaitForSeconds(VariableStatic.timeArbalet);           
        }

        readyAttack = true;
    }

    bool FindEnemy()
    {
        bool findEnemy = false;

        RaycastHit hit;
        // Casts along minus sides on the x axis: sides 1 aims left and -1 aims right, up to 100
        // units against Mask.
        Ray ray = new Ray(transform.position, new Vector3(-GetComponent<rotationTrap>().sides, 0, 0));
        bool isHit = Physics.Raycast(ray, out hit, 100, Mask);
        if (isHit && hit.collider.GetComponent<Monster>() != null)
        {
            findEnemy = true;
        }

        return findEnemy;
    }
}
