/*
 * Plays one Animator transition whenever the shared ColGoldInTelega count changes, picks a trigger
 * named after the step between the two counts, and remembers the last count it saw.
 */
using UnityEngine;

public class Cart : Obj
{
    /// <summary>
    /// Starts at -1 so the first update always sees a change; if the count is 0 at that point, no
    /// trigger matches, but colBags still becomes 0.
    /// </summary>
    private int colBags = -1;

    public void CustomUpdate(float deltaTime)
    {
        if (colBags != VariableStatic.instance.ColGoldInTelega)
        {
            // A rising count picks the trigger by the new value only, so a jump from 1 to 3 fires
            // just "2-3"; values outside 1 to 5 fire nothing.
            if(colBags < VariableStatic.instance.ColGoldInTelega)
            {
                switch (VariableStatic.instance.ColGoldInTelega)
                {
                    case 1:
                        GetComponent<Animator>().SetTrigger("0-1");
                        break;
                    case 2:
                        GetComponent<Animator>().SetTrigger("1-2");
                        break;
                    case 3:
                        GetComponent<Animator>().SetTrigger("2-3");
                        break;
                    case 4:
                        GetComponent<Animator>().SetTrigger("3-4");
                        break;
                    case 5:
                        GetComponent<Animator>().SetTrigger("4-5");
                        break;
                }

                colBags = VariableStatic.instance.ColGoldInTelega;
            }
            else if(colBags > VariableStatic.instance.ColGoldInTelega)
            {
                // A falling count mirrors this, with new values 4 down to 0 mapping to "5-4"
                // through "1-0".
                switch (VariableStatic.instance.ColGoldInTelega)
                {
                    case 4:
                        GetComponent<Animator>().SetTrigger("5-4");
                        break;
                    case 3:
                        GetComponent<Animator>().SetTrigger("4-3");
                        break;
                    case 2:
                        GetComponent<Animator>().SetTrigger("3-2");
                        break;
                    case 1:
                        GetComponent<Animator>().SetTrigger("2-1");
                        break;
                    case 0:
                        GetComponent<Animator>().SetTrigger("1-0");
                        break;
                }

                colBags = VariableStatic.instance.ColGoldInTelega;
            }
        }
    }
}
