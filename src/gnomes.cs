/*
 * Moves the gnome between trigger zones found by name. go starts the walk into the cave once.
 * BagsGold sends the gnome toward the cart and hands it one unit of gold if the cave has any. Cart
 * moves carried gold into the cart. Once the cave is empty, the gnome and the cart both follow
 * pathCartExit at the gnome's speed. Reaching exit calls Victory. While an enemy touches the
 * gnome, it falls, stands still for FallGnomeTime and then walks again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class gnomes : Obj
{
    public List<Vector2> pathInputCave;//переменная рута
    public List<Vector2> pathCaveCart; //переменная рута
    public List<Vector2> pathCartExit; //переменная рута
    public bool exitTelega;
    public bool letsGo;
    bool fall = true;

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "exit")
        {
            GameManager.instance.Victory();
        }
        else if (other.gameObject.name == "BagsGold" )
        {
            // The path to the cart is set even when the cave is already empty.
            gameObject.GetComponent<Movable>().MoveByPath(pathCaveCart);
            if (VariableStatic.instance.ColGoldInCave != 0)
            {
                // The carried amount is set to 1, not increased, so the gnome holds at most one
                // unit at a time.
                VariableStatic.instance.colGoldWithGnome = 1;
                VariableStatic.instance.ColGoldInCave--;
                gameObject.GetComponentInChildren<Animator>().Play("WalkWGold");
            }
        }
        else if (other.gameObject.name == "Cart")
        {
            if (VariableStatic.instance.colGoldWithGnome != 0)
            {
                VariableStatic.instance.colGoldWithGnome = 0;
                VariableStatic.instance.ColGoldInTelega++;
                gameObject.GetComponentInChildren<Animator>().Play("Walk");
            }
            // This is checked after the drop, so the last unit finishes the loop in one visit:
            // cave 1, pick up, cave 0, and at the cart the gold is dropped and the exit path
            // starts together.
            if (VariableStatic.instance.ColGoldInCave == 0)
            {
                gameObject.GetComponent<Movable>().MoveByPath(pathCartExit);
                GameObject.Find("Cart").GetComponent<Movable>().MoveByPath(pathCartExit);
                // The cart takes the gnome's current speed so the two travel side by side.
                GameObject.Find("Cart").GetComponent<Movable>().speed = gameObject.GetComponent<Movable>().speed;
                GameObject.Find("Cart").GetComponent<Animator>().Play("TelegaGo");
                gameObject.GetComponentInChildren<Animator>().Play("GnomeWCart");
            }
        }
    }

    public void go()
    {
        // letsGo starts false, so only the first call sets the gnome walking.
        if (!letsGo)
        {
            gameObject.GetComponent<Movable>().MoveByPath(pathInputCave);
            letsGo = true;
        }
    }

    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "enemy")
        {
           
            // OnTriggerStay fires on every physics step while an enemy touches the gnome;
            // coroutines started during a fall end at once because fall is false.
            StartCoroutine(FallGnome());

        }
    }
    IEnumerator FallGnome()
    {
        if (fall)
        {
            fall = false;
            gameObject.GetComponent<Movable>().speed = 0;
            gameObject.GetComponentInChildren<Animator>().Play("Fall");
           
            yield return new WaitForSeconds(VariableStatic.FallGnomeTime);
            gameObject.GetComponentInChildren<Animator>().Play("Walk");
            // Speed goes back to speedGnome, not to the value it had before the fall.
            gameObject.GetComponent<Movable>().speed = VariableStatic.instance.speedGnome;
            fall = true;
          
        }

    }


}
