using UnityEngine;

/// <summary>
/// Accept or decline for quest 3; accepting turns on the orcs.
/// </summary>
public class QUEST3TRIGGER : MonoBehaviour
{
    public GameObject BUTTONACCEPT;

    public GameObject BUTTONDECLINE;

    public GameObject QUESTPANEL;

    public GameObject QUESTICON;

    public int q3status;

    public int enemycount;

    public GameObject orcs;
    // Start is called before the first frame update
    void Start()
    {
        q3status = QUESTSTATUS.Instance.quest3START;
    }

    // Update is called once per frame
    void Update()
    {
        // enemycount is never updated here, so the panel opens only if it is set to 3 from
        // outside, and only until the quest is accepted or declined.
        if(enemycount == 3 && q3status == 0)
        {
            QUESTPANEL.SetActive(true);
        }

    }

    /// <summary>
    /// Accepting sets quest 3 to 1 and activates the orcs.
    /// </summary>
    public void Confirm()
    {
        QUESTPANEL.SetActive(false);
        QUESTICON.SetActive(false);
        q3status = 1;
        QUESTSTATUS.Instance.quest3START = q3status;
        orcs.SetActive(true);
    }

    public void DECLINE()
    {
        QUESTPANEL.SetActive(false);
        QUESTICON.SetActive(false);
        q3status = 2;
        QUESTSTATUS.Instance.quest3START = q3status;
    }
}
