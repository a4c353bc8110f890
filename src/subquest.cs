using UnityEngine;

/// <summary>
/// Accepting the side quest opens the entrance and records its status.
/// </summary>
public class subquest : MonoBehaviour
{
    public GameObject entrance;
    public GameObject trigger;
    public GameObject subqst;
    public int status = 1;

    public int quest;

    // Start is called before the first frame update
    void Start()
    {
        quest = QUESTSTATUS.Instance.subquest;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Confirm()
    {
        entrance.SetActive(true);
        trigger.SetActive(false);
        QUESTSTATUS.Instance.subquest = status;
        subqst.SetActive(false);
    }
}
