/*
 * Chases a nearby target and, on any 2D collision, shows the combat panel and freezes game time.
 * Update steps toward the target only while it is within 1.5 units. PlayGame fades out and, after
 * one real second, loads the scene two build slots past the active one.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class enemyAI1 : MonoBehaviour
{
    private float minDistance=1.5f;
    private float speed=1.7f;
    private float range;

    public Animator transition;
    public Transform target;

    private bool targetCollision;


    public static bool GameIsPaused = false;

	public GameObject CombatPanel1;

    // Start is called before the first frame update
    private void Start()
    {
        

    }

    public void PlayGame()
    {
        // From build slot 1 this loads slot 3.
        StartCoroutine(PlayGame(SceneManager.GetActiveScene().buildIndex + 2));
    }

    void Pause()
    {
        CombatPanel1.SetActive(true);
        // Stops scaled time and physics; the static flag is shared by every enemyAI1 instance.
        Time.timeScale=0f;
        GameIsPaused = true;
            
    }

    IEnumerator PlayGame(int levelIndex)
    {
            transition.SetTrigger("Start");

            // Unscaled time, so this still finishes while timeScale is 0.
            yield return new WaitForSecondsRealtime(1);

            SceneManager.LoadScene(levelIndex);
    }

    // Update is called once per frame
    void Update()
    {
          
          range = Vector2.Distance(transform.position,target.position);

            if(range<minDistance && !targetCollision)
            {    
                // LookAt aims local forward at the target and the -90° yaw maps local x onto it,
                // so Translate heads straight at the target.
                transform.LookAt(target.position);
                transform.Rotate(new Vector3(0,-90,0),Space.Self);
                transform.Translate(new Vector3(speed*Time.deltaTime,0f,0f));
            }
            // Cleared each frame so the steering rotation never reaches the sprite.
            transform.rotation= Quaternion.identity;
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        Debug.Log("HIT");
        Pause();
    }
}
