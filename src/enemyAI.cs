/*
 * Chases a target that comes within 1.5 units and, when an object tagged Player enters its
 * trigger, opens the combat panel and stops its body. Unlike the other enemy scripts it never
 * changes timeScale. PlayGame fades out and loads the scene two build slots ahead after one scaled
 * second.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class enemyAI : MonoBehaviour
{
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
        // Relative to the active scene: from build slot 2 this loads slot 4.
        StartCoroutine(PlayGame(SceneManager.GetActiveScene().buildIndex + 2));
    }

    void Pause()
	{
		CombatPanel1.SetActive(true);
	}


    IEnumerator PlayGame(int levelIndex)
    {
            transition.SetTrigger("Start");

            // Scaled wait; it finishes only while timeScale is above 0.
            yield return new WaitForSeconds(1);

            SceneManager.LoadScene(levelIndex);
    }

    // Update is called once per frame
    void Update()
    {
          
          range = Vector2.Distance(transform.position,target.position);

            if(range<minDistance && !targetCollision)
            {    
                // Facing the target, then turning -90° about Y, lines local x up with the target
                // direction, which Translate follows at 1.7 units per second.
                transform.LookAt(target.position);
                transform.Rotate(new Vector3(0,-90,0),Space.Self);
                transform.Translate(new Vector3(speed*Time.deltaTime,0f,0f));
            }
            // Reset every frame so the steering rotation never shows.
            transform.rotation= Quaternion.identity;
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
         if(collision.CompareTag("Player"))
        {
            // The panel opens and the body stops, but game time keeps running.
            CombatPanel1.SetActive(true);    
            rb.velocity = new Vector2 (0,0);
        }
    }


   
    
}
