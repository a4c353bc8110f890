/*
 * Accept and decline handlers for quest 2. Both close the quest panel and icon, then store 1
 * (accepted) or 2 (declined) in QUESTSTATUS.quest2START. The local q2status mirrors that value and
 * is loaded in Start.
 */
using UnityEngine;

public class QUEST2TRIGGER : MonoBehaviour
{
    public GameObject BUTTONACCEPT;

    public GameObject BUTTONDECLINE;

    public GameObject QUESTPANEL;

    public GameObject QUESTICON;

    public int q2status;
    // Start is called before the first frame update
    void Start()
    {
        q2status = QUESTSTATUS.Instance.quest2START;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Confirm()
    {
        QUESTPANEL.SetActive(false);
        QUESTICON.SetActive(false);
        q2status = 1;
        QUESTSTATUS.Instance.quest2START = q2status;
    }

    public void DECLINE()
    {
        QUESTPANEL.SetActive(false);
        QUESTICON.SetActive(false);
        q2status = 2;
        QUESTSTATUS.Instance.quest2START = q2status;
    }
}
