/*
 * Toggles a quest log with Tab, showing exactly one panel chosen from quest progress. Statuses are
 * copied from QUESTSTATUS every frame, but the panel is chosen only when the log opens, so a
 * change made while it is open shows on the next open.
 */
using UnityEngine;

public class QUESTTAB : MonoBehaviour
{
    public GameObject quest1Panel;
    public GameObject quest2Panel;
    public GameObject quest3Panel;
    public GameObject subquestPanel;
    public GameObject nonQuestPanel;
    public GameObject library;

    public GameObject quest1BUTTON;
    public GameObject quest2BUTTON;
    public GameObject quest3BUTTON;
    public GameObject subquestBUTTON;

   


    private bool tabPressed = false;
    public int quest1Start;
    public int quest1Finish;

    public int quest2Start;
    public int quest2Finish;

    public int quest3Start;
    public int quest3Finish;

    public int subquest;


    void Start()
    {
        UpdateQuestStatus();
    }

    void Update()
    {
        UpdateQuestStatus();

        if (Input.GetKeyDown(KeyCode.Tab))
        {
            // Odd presses open the log and even presses close it.
            tabPressed = !tabPressed;
            if (tabPressed)
            {
                // Checks run in order and the first match wins; quest 2 needs quest 1 finished,
                // and quest 3 needs quest 2 finished. For example, quest 1 at 1/1 and quest 2 at
                // 1/0 shows quest2Panel. A declined quest (2) never matches.
                if (quest1Start == 1 && quest1Finish == 0)
                {
                    ShowPanel(quest1Panel);
                    quest1BUTTON.SetActive(false);
                }

                else if (quest2Start == 1 && quest1Finish == 1 && quest2Finish == 0)
                {
                    ShowPanel(quest2Panel);
                    quest2BUTTON.SetActive(false);

                }

                else if (quest3Start == 1 && quest2Finish == 1 && quest3Finish == 0)
                {
                    ShowPanel(quest3Panel);
                    quest3BUTTON.SetActive(false);
                }

                else if(this.subquest == 1)
                {
                    ShowPanel(subquestPanel);
                }

                else
                {
                    ShowPanel(nonQuestPanel); 
                }
                
            }
            else
            {
                HideAllPanels();
            }
        }
    }

    void UpdateQuestStatus()
    {
        quest1Start = QUESTSTATUS.Instance.quest1START;
        quest1Finish = QUESTSTATUS.Instance.quest1FINISH;

        quest2Start = QUESTSTATUS.Instance.quest2START;
        quest2Finish = QUESTSTATUS.Instance.quest2FINISH;

        quest3Start = QUESTSTATUS.Instance.quest3START;
        quest3Finish = QUESTSTATUS.Instance.quest3FINISH;

        this.subquest = QUESTSTATUS.Instance.subquest;
    }

    void ShowPanel(GameObject panel)
    {
        // Hiding everything first ensures only one panel is visible.
        HideAllPanels();
        panel.SetActive(true);
    }

    void HideAllPanels()
    {
        quest1Panel.SetActive(false);
        quest2Panel.SetActive(false);
        quest3Panel.SetActive(false);
        subquestPanel.SetActive(false);
        nonQuestPanel.SetActive(false);
    }
}
