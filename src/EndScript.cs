/*
 * Starts the ending when any collider enters this trigger. It shows the end-credit object, plays
 * the end animation, hides the boss and stores status as quest 6's finish value.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EndScript : MonoBehaviour
{
    public int status = 1;
    public Animator end;
    public Animator credits;
    public GameObject boss;
    public GameObject endcredit;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        endcredit.SetActive(true);
        end.SetTrigger("Start");
        StartCoroutine(EndCredits());
        
        this.boss.SetActive(false);

        QUESTSTATUS.Instance.quest6FINISH = this.status;
    }

    IEnumerator EndCredits()
    {
        // Uses scaled time, so the credits start scrolling five game seconds after the trigger.
        yield return new WaitForSeconds(5);
        credits.SetTrigger("Scroll");
    }
}
