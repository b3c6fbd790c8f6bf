/*
 * A bomb trap that goes off once. The first Monster to enter its trigger starts the attack
 * animation. One second later the bomb spawns four fragments, marks its tile with trapStayBomb and
 * removes its Traps component through ObjsManager.
 */
using UnityEngine;
using System.Collections;

public class bomba : Obj
{
    int timeReloadAttack = 0;
    public GameObject fragmentBomb;
    bool bombactive = true;
    
    void Start()
    {

    }

    void OnTriggerEnter(Collider other)
    {

        if (other.GetComponent<Monster>() != null)
        {
            // bombactive is cleared before the coroutine starts, so further monsters entering
            // during the delay do not set off the bomb again.
            if (bombactive)
            {
                bombactive = false;
                gameObject.GetComponentInChildren<Animator>().SetTrigger("startAttack");
                StartCoroutine(Babah());

            }
        }
    }
    IEnumerator Babah()
    {
        yield return new WaitForSeconds(1);
       
            for (int i = 0; i < 4; i++)
            {
                fragmentBomb.transform.position = transform.position;
                GameObject fragment = Instantiate(fragmentBomb) as GameObject;
                // z selects each fragment's direction in fragment.Start; this loop hands out 0 to
                // 3, one per direction.
                fragment.GetComponent<fragment>().z = i;
            
            }
        gameObject.GetComponent<Traps>().tile.GetComponent<Tile>().trapStayBomb = true;
        ObjsManager.instance.DestroyObj(gameObject.GetComponent<Traps>());
    }

}
