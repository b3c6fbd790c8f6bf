/*
 * Shows the gold-bag sprite whose index equals the shared ColGoldInCave count, on every update.
 */
using UnityEngine;

public class BagsGold : Obj
{
    public Sprite[] spriteBags;

    public void CustomUpdate(float deltaTime)
    {
        gameObject.GetComponentInChildren<SpriteRenderer>().sprite = spriteBags[VariableStatic.instance.ColGoldInCave];
    }
}
