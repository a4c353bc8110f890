/*
 * Watches the distance from this object to target each frame and shows subquest when it comes
 * within one unit. A 2D collision opens the combat panel. PlayGame fires the transition animation
 * and, a second later, loads the scene two build indices after the current one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class bottraining : MonoBehaviour
{
    private float range; //distance between boat and circle
    private float minDistance = 1f;
    private float speed = 1.7f;
    public Animator transition;
    public Transform target;
    private bool targetCollision;
    public static bool GameIsPaused = false;
    // Start is called before the first frame update
    public GameObject CombatPanel1;
    public GameObject subquest;

    private Rigidbody2D rb;

    void Start()
    {

    }

    public void PlayGame()
    {
        StartCoroutine(PlayGame(SceneManager.GetActiveScene().buildIndex + 2));

    }
    private void Pause() // TRANSITION TO PAUSE PANEL
    {
        CombatPanel1.SetActive(true);
    }

    IEnumerator PlayGame(int levelIndex)
    {
        transition.SetTrigger("Start");
        // The one-second wait gives the Start transition time to play before the scene switches.
        yield return new WaitForSeconds(1f);
        SceneManager.LoadScene(levelIndex);
    }
    // Update is called once per frame
    void Update()
    {
        range = Vector2.Distance(transform.position, target.position);
        if (range < minDistance && !targetCollision)
        {
            this.subquest.SetActive(true);
        }
        // Resetting the rotation every frame keeps the object upright whatever physics does to it.
        transform.rotation = Quaternion.identity;
    }
    // DETECT IF OBJECT TO OBJECT COLLIDE
    private void OnCollisionEnter2D(Collision2D collision)
    {
        Debug.Log("OnCollisionEnter2D HIT");
        CombatPanel1.SetActive(true);
        Pause();
    }
    private void OnCollisionEnter(Collision collision)
    {
        rb.velocity = Vector2.zero;
    }

    public void accept()
    {
        CombatPanel1.SetActive(true);
    }
}
