/*
 * Chases a target once it is close, and on a 2D collision opens a combat panel and freezes game
 * time. Each frame Update checks the distance and moves toward the target only inside 1.5 units.
 * PlayGame runs the transition and, after one real second, loads the scene two build slots ahead.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class enemyAI2 : MonoBehaviour
{
    /// <summary>
    /// Chasing begins only within this distance; at 1.7 units per second, one 30 fps frame moves
    /// about 0.057 units.
    /// </summary>
    private float minDistance=1.5f;
    private float speed=1.7f;
    private float range;

    public Animator transition;
    public Transform target;

    private bool targetCollision;


    public static bool GameIsPaused = false;

	public GameObject CombatPanel1;

    private Rigidbody2D rb;

    // Start is called before the first frame update
    private void Start()
    {
        rb = GetComponent<Rigidbody2D>();

    }

    public void PlayGame()
    {
        // The index is relative: from build slot 4 this loads slot 6.
        StartCoroutine(PlayGame(SceneManager.GetActiveScene().buildIndex + 2));
    }

    void Pause()
    {
        CombatPanel1.SetActive(true);
        // Zero timeScale halts scaled time and physics; the static flag is shared across
        // instances.
        Time.timeScale=0f;
        GameIsPaused = true;
            
    }

    IEnumerator PlayGame(int levelIndex)
    {
            transition.SetTrigger("Start");

            // Unscaled wait, so it runs on while timeScale is 0.
            yield return new WaitForSecondsRealtime(1);

            SceneManager.LoadScene(levelIndex);
    }

    // Update is called once per frame
    void Update()
    {
          
          range = Vector2.Distance(transform.position,target.position);

            if(range<minDistance && !targetCollision)
            {    
                // LookAt turns local forward to the target and the -90° yaw brings local x onto
                // it, so Translate moves straight toward the target.
                transform.LookAt(target.position);
                transform.Rotate(new Vector3(0,-90,0),Space.Self);
                transform.Translate(new Vector3(speed*Time.deltaTime,0f,0f));
            }
            // Rotation is reset every frame so the steering turns never show.
            transform.rotation= Quaternion.identity;
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        Debug.Log("HIT");
        Pause();
    }
    /// <summary>
    /// Fires only for 3D physics contacts, apart from the 2D handler above; it clears the
    /// Rigidbody2D's velocity.
    /// </summary>
    void OnCollisionEnter(Collision collision)
    {
        rb.velocity = new Vector2 (0,0);
    }
}
