using UnityEngine;

/// <summary>
/// Base class for objects handed to ObjsManager.
/// </summary>
public class Obj : MonoBehaviour //для классификации объектов менеджера
{
    
    public Vector2 GetCoords()//для возвращения объекту его координат
    {
        return new Vector2(transform.position.x, transform.position.y); 
    }

    public void SetCoords(Vector2 value)//для изменения координат объектов
    {
        transform.position = new Vector3(value.x, value.y, transform.position.z);
    }

    public void Snap()
    {
        var x = transform.position.x;
        var y = transform.position.y;

        // Rounds to whole units; halves go to the even number, so 2.5 becomes 2 and 3.5 becomes 4.
        SetCoords(new Vector2(Mathf.RoundToInt(x), Mathf.RoundToInt(y)));
    }
}
