/*
 * Static scene-loading helpers that share currentLevel, which starts at 1 and is set by callers
 * before LoadLevel loads that scene index.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScenesManager : MonoBehaviour {
    public static ScenesManager instance;
    public static int currentLevel = 1;
    void Awake()
    {
        instance = this;
    }
    public static void LoadLevel()
    {
        Application.LoadLevel(currentLevel);
    }
    public static void LoadNextLevel()
    {
        // The next scene comes from the loaded scene index, not currentLevel, which only goes up
        // by one.
        Application.LoadLevel(Application.loadedLevel+1);
        currentLevel++;
    }
    public static void ReloadLevel()
    {
        Application.LoadLevel(Application.loadedLevel);
    }
    public static void MainMenu()
    {
        // Scene index 0 serves as the main menu.
        Application.LoadLevel(0);
    }
}
