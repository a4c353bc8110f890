/*
 * Blocks an entrance until quest 4 is finished. While the status read in Start is not 1, touching
 * the entrance shows a warning. With the quest finished, a collision removes the block, and ending
 * a collision hides the warning.
 */
using UnityEngine;

public class entrance : MonoBehaviour
{
    public int status = 1;
    public GameObject warning;
    public GameObject block;
    // Start is called before the first frame update
    public void Start()
    {
        // This overwrites the default of 1, so the status comes only from QUESTSTATUS.
        status = QUESTSTATUS.Instance.quest4FINISH;

    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (status != 1)
        {
            warning.SetActive(true);  

        }
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (status != 1)
        {
            warning.SetActive(true);
            
        }
        else
        {
            warning.SetActive(false);
            block.SetActive(false);
        }
        
    }
   

    private void OnCollisionExit2D(Collision2D collision)
    {
        //disable the warning when player is not colliding
        Debug.Log("player not collide");
        warning.SetActive(false);
    }

  
}
