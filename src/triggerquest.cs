/*
 * Any 2D collision shows the combat panel. Confirm hides the panel and the quest icon, then
 * destroys this object's parent, which removes this object along with it.
 */
using UnityEngine;

public class triggerquest : MonoBehaviour
{
    public GameObject CombatPanel1;
    public GameObject CONFIRM;
    public GameObject trigger;
    public int quest1DBstatus;
    public GameObject objective;
    public int status;

    public GameObject questICON;
    // Start is called before the first frame update
    void Start()
    {
        quest1DBstatus = GLOBALCONTROL.Instance.quest1;
    }

    public void Pause()
    {

        CombatPanel1.SetActive(true);
    }

    public void Confirm()
    {
        CombatPanel1.SetActive(false);
        questICON.SetActive(false);
        // Needs a parent; destroying it also removes this object and any siblings under it.
        Destroy(transform.parent.gameObject);
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        Debug.Log("HIT");
        Pause();
    }

}
