using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Moves an object along a list of points at speed units per second.
/// </summary>
public class Movable : MonoBehaviour
{
    public List<Vector2> path;//так быстрее загружать маршрут -- List<Vector2> это оболочка, которая позволяет расширить рут
    public bool bMoving; //тригер для обработки движения
    public Vector2 target;
    public float speed = 6; // скорость движения
    public string rotateMonsters = "right"; 
    public string newRotateMonsters = "right";

    public void  RotateMonster()
    {
        transform.localScale = Vector3.Scale(transform.localScale, new Vector3(-1, 1, 1));

    }
    public void MoveByPath(List<Vector2> newPath) //метод для перорентации (не перезагрузки) стартового рута.
    {
        // The path is copied, so removing points does not change the caller's list.
        path = new List<Vector2>(newPath);
        StopMovement(); //перенаправляет монстра, если он находился в движении.
        MoveToNextPathPoint(); //выдвигает монстра к рутам
    }

    public void StopMovement()//закрывает удачный рут или перенаправляет монстра
    {
        bMoving = false;
    }
    
    public void MoveToNextPathPoint() // для взятия координату из листа
    {
        if (path.Count > 0)
        {
            Vector2 coords = path[0];

            MoveTo(coords);

           // Only monsters and the gnome flip to face their next point.
           if (GetComponent<Monster>() != null | GetComponent<gnomes>() != null)
                {
                //скртипт чтобы пооворчивать позитию монстра право/лево

                if (gameObject.transform.position.x - path[0].x > 0)
                {
                    newRotateMonsters = "left";
                    if (newRotateMonsters != rotateMonsters)
                    {
                        RotateMonster();
                        rotateMonsters = newRotateMonsters;
                    }
                }
                else if (gameObject.transform.position.x - path[0].x < 0)
                {
                    newRotateMonsters = "right";
                    if (newRotateMonsters != rotateMonsters)
                    {
                        RotateMonster();
                        rotateMonsters = newRotateMonsters;
                    }
                }
            }
            
    
        }
        else
        {
            bMoving = false;
        }
    }

    public void MoveTo(Vector2 newCoords) //для передвижения к координатам рута которые берутся методом MoveToNextPathPoint
    {
        bMoving = true;
        target = newCoords;
    }
    
    public void CustomUpdate(float deltaTime)//глобальное обновление.
    {
        if (bMoving)
        {
            CalcMovement();
        }
    }

    public Obj GetObj()//дополнительная функция для обращения к скрипту stom при помощи Movable скрипта(сокращение обязательного плюса если будет добавлен класс в менеджер)
    {
        return GetComponent<Obj>();
    }

    void CalcMovement()//движение в пределах определенных координат с заданной скоростью
    {
        Vector2 diff = target - GetObj().GetCoords();
        float d = speed * Time.deltaTime;

        // When the goal is closer than one step, the object snaps to it and moves to the next
        // point, so it never overshoots.
        if (diff.magnitude < d)
        {
            Move(target);

            if (path.Count>0)
            {
                path.RemoveAt(0);
            }
            MoveToNextPathPoint();
        }
        else
        {
            Vector2 coords = GetObj().GetCoords() + diff.normalized * d;

            Move(coords);
        }
    }

    public void Move(Vector2 newCoords)
    {
        // A relative move; only x and y change, z stays.
        transform.Translate(newCoords - GetObj().GetCoords());
    }

}
