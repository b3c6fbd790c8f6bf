/*
 * Runs a side-facing fire trap. Each CustomUpdate starts the attack coroutine while readyAttack is
 * set. The coroutine clears the flag at once, so only one cycle runs at a time. It fires at most
 * one fireball toward an enemy on the facing side, then waits timeFiregun before re-arming.
 * Rotation mirrors the trap and records which side it faces.
 */
using System.Collections;
using UnityEngine;

public class Firegun : Obj
{
    public GameObject fire;
    public string sideFiregun;
    bool readyAttack = true;
    // Use this for initialization
    void Start()
    {
       
        // Start always resets the facing to left, whatever value the inspector holds.
        sideFiregun = "left";
       
    }

    // Update is called once per frame
    public void CustomUpdate(float deltaTime)
    {
        if (readyAttack)
        {
            StartCoroutine(attack());
            
        }
    }

    public void Rotation(string side)
    {
        if (sideFiregun != side)
        {
            sideFiregun = side;

            // The turn only happens on a real change, so calling Rotation twice with the same side
            // does not flip the trap back.
            transform.Rotate(0, 180, 0);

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
            if (sideFiregun == "left")
            {
                // The band is open by 3 units: with the trap at y=5, an enemy at y=7 passes (5>4
                // and 5<10), and one at y=8 does not.
                if (lovushkaX > monsterX && lovushkaY > monsterY - 3 && lovushkaY < monsterY + 3)
                {

                    fire.transform.position = transform.position;
                    // side is written on the prefab before Instantiate so the copy inherits it;
                    // fireball.Start turns the shot around when it is -1.
                    fire.GetComponent<fireball>().side = 1;
                    Instantiate(fire);

                    break;

                }
            }
            else if (sideFiregun == "right")
            {
                if (lovushkaX < monsterX && lovushkaY > monsterY - 3 && lovushkaY < monsterY + 3)
                {

                    fire.transform.position = transform.position;
                    fire.GetComponent<fireball>().side = -1;
                    Instantiate(fire);

                    break;

                }
            }
        }
        // The cooldown also runs when no enemy was found, so the trap scans again at most once
        // every timeFiregun seconds.
        yield return new WaitForSeconds(VariableStatic.timeFiregun);
        readyAttack = true;

    }
}
