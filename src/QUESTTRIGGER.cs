/*
 * Accept and decline handlers for quest 1. Both hide the quest panel and icon and write 1 for
 * accepted or 2 for declined to QUESTSTATUS.quest1START, which the NPC scripts and the quest log
 * read to choose dialogue and completion.
 */
using UnityEngine;

public class QUESTTRIGGER : MonoBehaviour
{
    public GameObject BUTTONACCEPT;

    public GameObject BUTTONDECLINE;

    public GameObject QUESTPANEL;

    public GameObject QUESTICON;

    public int q1status;
    // Start is called before the first frame update
    void Start()
    {
        q1status = QUESTSTATUS.Instance.quest1START;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Confirm()
    {
        QUESTPANEL.SetActive(false);
        QUESTICON.SetActive(false);
        q1status = 1;
        QUESTSTATUS.Instance.quest1START = q1status;
    }

    public void DECLINE()
    {
        QUESTPANEL.SetActive(false);
        QUESTICON.SetActive(false);
        q1status = 2;
        QUESTSTATUS.Instance.quest1START = q1status;
    }
}
