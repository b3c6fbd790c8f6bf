using UnityEngine;
using UnityEngine.UI;

public class UIMainMenu : MonoBehaviour {
    public GameObject menu, lvls, authors;
    public int AllLvl=12;

    public void authorsOn()
    {
        authors.SetActive(true);
        menu.SetActive(false);
    }
    public void ChooseLvl()
    {
        lvls.SetActive(true);
        menu.SetActive(false);
        // With no saved lvlWin value, only level 1 is shown.
        int lvlWin = PlayerPrefs.HasKey("lvlWin") ? PlayerPrefs.GetInt("lvlWin") : 1;
        for (int lvl = 1; lvl <= AllLvl; ++lvl)
        {
            bool isOpen = lvl <= lvlWin;
            // Transform.Find also sees the buttons hidden on an earlier visit. Buttons must be
            // children of lvls named lvl1 to lvlN.
            GameObject lvlButton = lvls.transform.Find("lvl" + lvl).gameObject;
            lvlButton.SetActive(isOpen);
        }
    }
    public void MainMenu()
    {
        lvls.SetActive(false);
        authors.SetActive(false);
        menu.SetActive(true);
    }
    public void Exit()
    {
        Application.Quit();
    }
}
