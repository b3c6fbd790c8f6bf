/*
 * Records which way a trap faces. Rotation mirrors the trap 180 degrees around Y and flips sides
 * between 1 and -1 only when the requested side differs from the current one.
 */
using UnityEngine;

public class rotationTrap : MonoBehaviour
{
  

    public string sideTrap = "left";
    public int sides = 1;
  
    void Awake()
    {
        sideTrap = "left";

    }

    public void Rotation(string side)
    {
        if (sideTrap != side)
        {
            sideTrap = side;
            sides = sides * -1; //для правильного задания стороны для снаряда
            transform.Rotate(0,180,0);
           
        }
    }

}
