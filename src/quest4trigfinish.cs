/*
 * Handles the accept and decline buttons of quest 4. Either choice hides the quest panel and icon
 * and records the result in the shared quest status.
 */
using UnityEngine;

public class quest4trigfinish : MonoBehaviour
{
    public GameObject BUTTONACCEPT;
    public GameObject BUTTONDECLINE;
    public GameObject QUESTPANEL;
    public GameObject QUESTICON;
    public int quest = 1;

    //PROCEDURAL QUESTS
    public int q4start;

    void Start()
    {
        //PROCEDURAL QUESTS
        q4start = QUESTSTATUS.Instance.quest4START;
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void Confirm()
    {
        QUESTPANEL.SetActive(false);
        QUESTICON.SetActive(false);
        //PROCEDURAL QUESTS
        q4start = quest;
        // Accepting stores the quest value, 1 by default, as the start flag.
        QUESTSTATUS.Instance.quest4START = q4start;
    }

    public void DECLINE()
    {
        QUESTPANEL.SetActive(false);
        QUESTICON.SetActive(false);
        //PROCEDURAL QUESTS
        q4start = 2;
        // Declining writes 2 into the finish flag, not the start flag.
        QUESTSTATUS.Instance.quest4FINISH = q4start;
    }
}
