/*
 * In Start, aimPoint is placed rangeX to the left of the trap and rangeY below it; for example,
 * x=10 with rangeX 6 gives 4. CustomUpdate forwards each tick to TryShooting.
 */
using UnityEngine;

public class ShootingTrap : Traps
{
    float Realodtime;
    public float sootingFrequency = 2f;
    public GameObject pfbProjectail;
    public bool trapActive = true;
    public float rangeX = 6;
    Vector2 aimPoint;
    public float rangeY;

    void Start()
    {
        aimPoint.x = transform.position.x - rangeX;
        aimPoint.y = transform.position.y - rangeY;
    }

    public void CustomUpdate(float deltaTime)
    {
        
        TryShooting(deltaTime);
       
    }

    public void TryShooting(float deltaTime)
    {

    }

}
