/*
 * A fireball that registers with ObjsManager on creation and moves along its local -Y axis each
 * tick at speedFiregun. It damages every enemy it passes through and unregisters when it touches
 * an object named wall.
 */
using UnityEngine;

public class fireball : Obj
{
    float speed;
    public int side = 1;
    void Awake()
    {
        ObjsManager.instance.AddObj(this);
    }
    void Start()
    {
       
        if(side == -1)
        {
            // Turning 180 degrees around X reverses the local Y axis, so a side of -1 sends the
            // shot the opposite way.
            transform.Rotate(180, 0, 0);

        }

    }

    // Update is called once per frame
    public void CustomUpdate(float deltaTime)
    {
      

        // The step uses Time.deltaTime rather than the deltaTime argument.
        transform.Translate(new Vector2(0, -VariableStatic.speedFiregun) * Time.deltaTime);
    }

    void OnTriggerEnter(Collider other)
    {

        if (other.tag == "enemy")
        {
            // Hitting an enemy does not remove the fireball, so it can damage several enemies in a
            // row.
            other.GetComponent<MonstersLives>().lives -= VariableStatic.damageFiregun;
        }
        if (other.name == "wall")
        {
            ObjsManager.instance.DestroyObj(this);
        }
     
    }
}
