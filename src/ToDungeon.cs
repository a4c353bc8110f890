/*
 * Gate to the dungeon: entering the trigger fades out and loads DungeonNumberTwo if quest 4's
 * start value is 1, otherwise shows a warning that back hides again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ToDungeon : MonoBehaviour
{
    public Animator transition;
    public int q4status;
    public GameObject warning;

    public void Start()
    {
        q4status = QUESTSTATUS.Instance.quest4START;
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
         if (q4status == 1)
        {
            StartCoroutine(LoadDungeon());
        }

        else
            {
                warning.SetActive(true);
            }
    }

    public void Update()
    {
        // Read again every frame so a quest start elsewhere opens the gate without a reload.
        q4status = QUESTSTATUS.Instance.quest4START;
    }

    IEnumerator LoadDungeon()
    {
            transition.SetTrigger("Start");

            // Scaled wait; it does not end while timeScale is 0.
            yield return new WaitForSeconds(1);

            SceneManager.LoadScene("DungeonNumberTwo");
    }

    public void back ()
    {
        warning.SetActive(false);
    }
}
