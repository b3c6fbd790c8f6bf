/*
 * An ice zone: enemies that enter have both their Monster and Movable speeds multiplied by five,
 * and on exit both are divided by five, so a speed of 2 becomes 10 and then 2 again.
 */
using UnityEngine;

public class ice : MonoBehaviour


{

  
    void OnTriggerEnter(Collider other)
    {

        if (other.tag == "enemy")
        {
            other.GetComponent<Monster>().speed *= 5;
            other.GetComponent<Movable>().speed *= 5;
            
        }
    }
    void OnTriggerExit(Collider other)
    {

        
        if (other.tag == "enemy")
        {
            
            other.GetComponent<Monster>().speed /= 5;
            other.GetComponent<Movable>().speed /= 5;

        }
    }
}
