using UnityEngine;

/// <summary>
/// speed is not read in Update.
/// </summary>
public class cameraMove : MonoBehaviour

{

    public int speed;

    // Update is called once per frame
    void Update()
    {
       
    }
}
