/*
 * Any 2D trigger entry plays the transition's "Start" trigger and, three seconds later, loads the
 * ending scene by name.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ToEndScene : MonoBehaviour
{
    public Animator transition;
    void OnTriggerEnter2D(Collider2D collision)
    {
        StartCoroutine(LoadDungeon());
    }

    IEnumerator LoadDungeon()
    {
        transition.SetTrigger("Start");

        // The three-second delay gives the transition time to play before the scene changes.
        yield return new WaitForSeconds(3f);
        SceneManager.LoadScene("EndingScene");
    }
}
