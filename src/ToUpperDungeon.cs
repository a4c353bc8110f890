/*
 * Any collider entering the trigger starts the fade and, one scaled second later, loads
 * DungeonNumberTwoUpper.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ToUpperDungeon : MonoBehaviour
{
    public Animator transition;
    void OnTriggerEnter2D(Collider2D collision)
    {
        StartCoroutine(LoadDungeon());
    }
    
    IEnumerator LoadDungeon()
    {
            transition.SetTrigger("Start");

            yield return new WaitForSeconds(1);

            SceneManager.LoadScene("DungeonNumberTwoUpper");
    }

}
