/*
 * A trap that deals area damage. Each CustomUpdate starts one attack cycle while readyAttack is
 * set. The cycle takes damageCapcan from every enemy whose centre lies strictly within 3 units on
 * both axes, then waits timeCapcan before re-arming.
 */
using System.Collections;
using UnityEngine;
public class capcan : Obj
{
    GameObject lovushkaManager;

    bool readyAttack = true;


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
        GameObject[] enemies = GameObject.FindGameObjectsWithTag("enemy");
        float lovushkaX = transform.position.x;
        float lovushkaY = transform.position.y;
        foreach (GameObject enemy in enemies)
        {
            float monsterX = enemy.transform.position.x;
            float monsterY = enemy.transform.position.y;

            // The square is open: with the trap at (0,0), an enemy at (2.5,-1) is hit, but one at
            // (3,0) is not.
            if (lovushkaX > monsterX - 3 && lovushkaX < monsterX + 3 && lovushkaY > monsterY - 3 && lovushkaY < monsterY + 3)
            {

                enemy.GetComponent<MonstersLives>().lives -= VariableStatic.damageCapcan;
            }
        }
        yield return new WaitForSeconds(VariableStatic.timeCapcan);
        readyAttack = true;
    }

}
