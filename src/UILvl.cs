/*
 * Sets currentLevel to this button's numLvl, then loads that scene index.
 */
using UnityEngine;
using UnityEngine.UI;

public class UILvl : MonoBehaviour {
    public int numLvl;

    public void ChooseLvl()
    {
        ScenesManager.currentLevel = numLvl;
        ScenesManager.LoadLevel();
    }
}
