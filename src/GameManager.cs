/*
 * Singleton that advances every managed object through ObjsManager once per frame while the game
 * is not stopped, then checks the gold counts for defeat. Victory and Defeat show the matching UI
 * and stop further ticks.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public static GameManager instance;
    public bool gameStopped;
    void Awake()
    {
        instance = this;
        // timeScale keeps its value across scene loads, so it is reset here to start the level
        // unpaused.
        Time.timeScale = 1;
    }


    void Update()
    {
        if (gameStopped)
        {
            return;
        }

        var deltaTime = Time.deltaTime;
        ObjsManager.instance.CustomUpdate(deltaTime);

        CheckVictory();
    }

    public void CheckVictory()
    {
        // Defeat needs all three gold counts to be at zero or below: in the cave, in the cart and
        // carried by the gnome.
        if (VariableStatic.instance.ColGoldInCave <= 0 && VariableStatic.instance.ColGoldInTelega <= 0 && VariableStatic.instance.colGoldWithGnome <= 0)
        {
            Defeat();
        }
    }

    public void Defeat()
    {
        GameObject.Find("UI").GetComponent<UIManager>().Lose();
        StopGame();
    }

    public void Victory()
    {
        GameObject.Find("UI").GetComponent<UIManager>().Win();
        StopGame();
    }
    public void StopGame()
    {
        gameStopped = true;
    }
    public void CountueGame()
    {
        gameStopped = false;
    }


}
