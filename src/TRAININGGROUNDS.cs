/*
 * Guards the way into the training ground. On trigger entry it shows a warning unless quest 3's
 * start status is 1. When the status is 1, it plays the transition and loads the scene by name
 * after one second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class TRAININGGROUNDS : MonoBehaviour
{
    public Animator transition;

    public int q3status;

    public GameObject warning;
    // Start is called before the first frame update
    void Start()
    {
        // Read once at Start, so a later change to the status in this scene is not seen.
        q3status = QUESTSTATUS.Instance.quest3START;
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (q3status != 1)
        {
            warning.SetActive(true);
        }
        else
        {
            StartCoroutine(LoadDungeon());
        }
       
    }

    public void back()
    {
        warning.SetActive(false);
    }

    IEnumerator LoadDungeon()
    {
        
        transition.SetTrigger("Start");

        yield return new WaitForSeconds(1f);
        SceneManager.LoadScene("TRAININGGROUND");
        
    }
}
