/*
 * Shows a combat panel while this object is within 0.6 units of the target or when it collides in
 * 2D, and hides the panel once it is farther away. PlayGame plays the transition's "Start" trigger
 * and, one second later, loads the scene two build indexes after the current one.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using UnityEngine.UI;

public class TRAININGBOT : MonoBehaviour
{
    private float range;
    private float speed = 1.7f;
    private float minDistance = 0.6f;
    public Animator transition;

    public Transform target;

    private bool targetCollision = false;

    public static bool GameIsPaused;

    public GameObject CombatPanel1;

    private Rigidbody2D rb;

    void Start()
    {
    }

    public void PlayGame()
    {

        // Counts from the active scene's build index, e.g. from index 3 it loads index 5.
        StartCoroutine(PlayGame(SceneManager.GetActiveScene().buildIndex + 2));
    }

    void Pause()
    {
        CombatPanel1.SetActive(true);
    }

    IEnumerator PlayGame(int levelIndex)
    {

        transition.SetTrigger("Start");

        // Waits one second so the "Start" transition can play before the scene switches.
        yield return new WaitForSeconds(1f);
        SceneManager.LoadScene(levelIndex);
    }

    // Update is called once per frame
    void Update()
    {
        range = Vector2.Distance(transform.position, target.position);
        
        // The panel's state follows the distance every frame, so it closes again as soon as the
        // object moves away.
        if(range < minDistance)
        {
            if(targetCollision == false)
            {
                CombatPanel1.SetActive(true);
            }
        }
        else
        {
            CombatPanel1.SetActive(false);
        }

        // Resets rotation each frame, undoing any turn that physics contacts gave the object.
        transform.rotation = Quaternion.identity;
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        CombatPanel1.SetActive(true);
        Pause();
    }

    private void OnCollisionEnter(Collision collision)
    {
        rb.velocity = Vector2.zero;
    }
}
