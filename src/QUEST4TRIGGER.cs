/*
 * Offers a quest whose state is kept in QUESTSTATUS.quest5START. The panel opens while enemycount
 * equals 3 and the stored state is 0. Confirm stores 1 and also hides plate, and DECLINE stores 2.
 */
using UnityEngine;

public class QUEST4TRIGGER : MonoBehaviour
{
    public GameObject BUTTONACCEPT;

    public GameObject BUTTONDECLINE;

    public GameObject QUESTPANEL;

    public GameObject QUESTICON;

    public GameObject plate;

    public int q4status;

    public int enemycount;
    // Start is called before the first frame update
    void Start()
    {
        q4status = QUESTSTATUS.Instance.quest5START;
    }

    // Update is called once per frame
    void Update()
    {
        // enemycount is only read in this class. Once either button is pressed, q4status is
        // nonzero and the panel stops reopening.
        if(enemycount == 3 && q4status == 0)
        {
            QUESTPANEL.SetActive(true);
        }

    }

    public void Confirm()
    {
        QUESTPANEL.SetActive(false);
        QUESTICON.SetActive(false);
        plate.SetActive(false);
        q4status = 1;
        QUESTSTATUS.Instance.quest5START = q4status;
    }

    public void DECLINE()
    {
        QUESTPANEL.SetActive(false);
        QUESTICON.SetActive(false);
        q4status = 2;
        QUESTSTATUS.Instance.quest5START = q4status;
    }
}
