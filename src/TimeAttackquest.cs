using UnityEngine;
using UnityEngine.SceneManagement;

public class TimeAttackquest : MonoBehaviour
{
    public int status = 1;
    public int quest4start;

    public int quest4finish;

    public GameObject quest;
    // Start is called before the first frame update
    void Start()
    {
        quest4start = QUESTSTATUS.Instance.quest4START;
        quest4finish = QUESTSTATUS.Instance.quest4FINISH;
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Finishing only counts when quest 4 was started, which TRAININGQUEST's Confirm does.
    /// </summary>
    public void Confirm()
    {
        if(QUESTSTATUS.Instance.quest4START == 1)
        {
            QUESTSTATUS.Instance.quest4FINISH = status;
            quest.SetActive(true);
            SceneManager.LoadScene(2);
        }
       
    }
}
