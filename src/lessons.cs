/*
 * Reveals the list's objects one at a time after a delay and hides them all again on CloseLessons.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class lessons : MonoBehaviour {

	public List<GameObject> objs;

	private int num;
	private bool next = true;
	private bool open = true;

	// Use this for initialization
	void Start () {
        if (next)
        {
            StartCoroutine(timer());
        }
    }

    private IEnumerator timer()
    {
        next = false;

        // The first object appears 2 seconds after Start and each next one 1.5 seconds later, so
        // the third shows at 5 seconds.
        yield return new WaitForSeconds(2);

        if (open)
        {
            StartCoroutine(OpenTrap());
        }
    }

    private IEnumerator OpenTrap()
    {
        // objs[num] is read before any bounds check, so the list must hold at least one entry.
        objs[num].SetActive(true);

        yield return new WaitForSeconds(1.5f);

        num++;

        if(num < objs.Count && open)
        {
            StartCoroutine(OpenTrap());
        }
    }

    public void CloseLessons()
    {
        StartCoroutine(CloseTrap());

        foreach(var tmp in objs)
        {
            if(tmp.GetComponentInChildren<Animator>() != null)
            {
                tmp.GetComponentInChildren<Animator>().Play("back");
            }  
        }
    }

    private IEnumerator CloseTrap()
    {
        // Clearing open stops further reveals; the 1.2 second wait lets the "back" animations play
        // before everything is hidden.
        open = false;
        yield return new WaitForSeconds(1.2f);

        foreach (var tmp in objs)
        {
           tmp.SetActive(false);
        }
     }
}
