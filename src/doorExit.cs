/*
 * Counts the gnome, enemies and the cart inside the door's trigger. The first arrival plays the
 * open animation, and the close animation plays only when the count falls back to zero.
 */
using UnityEngine;

public class doorExit : MonoBehaviour {

    public int col;
    bool doorOpen;

    void OnTriggerEnter(Collider other)
    {

        if (other.name == "gnome" | other.tag == "enemy" | other.name == "Cart")
        {
            if (!doorOpen)
            {
                gameObject.GetComponent<Animator>().SetTrigger("openDoor");
            }
            // col counts who is inside: two enemies entering give 2, and the door stays open when
            // one leaves and col drops to 1.
            col++;
            doorOpen = true;

        }
    }

    void OnTriggerExit(Collider other)
    {

        if (other.name == "gnome" || other.tag == "enemy" | other.name == "Cart")
        {
            CloseDoor();
          
        }
     
    }

    public void CloseDoor()
    {
        col = col - 1;
        if (col == 0 && doorOpen)
        {
            doorOpen = false;
            gameObject.GetComponent<Animator>().SetTrigger("closeDoor");
        }
    }

}
