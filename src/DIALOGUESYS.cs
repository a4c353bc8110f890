/*
 * Swaps between three dialogue objects. Space or nextSentence hides the current and end dialogues
 * and shows the next one. endSentence closes the end dialogue, removes the barrier and shows the
 * QUEST object unless quest 1 is already accepted in QUESTSTATUS.
 */
using UnityEngine;

public class DIALOGUESYS : MonoBehaviour
{

    public GameObject button;
    public GameObject currentDIALOGUE;
    public GameObject nextDIALOGUE;
    public GameObject endDIALOGUE;
    public GameObject barrier;
    public GameObject QUEST;

    public int quest1DBstatus;
    public int status;



    void Update()
    {
        // Space is checked every frame, whichever dialogue is showing.
        if (Input.GetKeyDown(KeyCode.Space))
        {
            currentDIALOGUE.SetActive(false);
            nextDIALOGUE.SetActive(true);
            endDIALOGUE.SetActive(false);
        }

        // Refreshes quest1DBstatus from GLOBALCONTROL.Instance.quest1 every frame.
        quest1DBstatus = GLOBALCONTROL.Instance.quest1;
        
    }

    public void nextSentence()
    {
        currentDIALOGUE.SetActive(false);
        nextDIALOGUE.SetActive(true);
        endDIALOGUE.SetActive(false);
    }

    public void endSentence()
    {
        barrier.SetActive(false);
        endDIALOGUE.SetActive(false);

        // Only the value 1 (accepted) hides QUEST; 0, or 2 (declined), shows it.
        if (QUESTSTATUS.Instance.quest1START == 1)
        {
            QUEST.SetActive(false);
        }
        else
        {
            QUEST.SetActive(true);
        }
      
    }
}
