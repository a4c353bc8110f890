/*
 * Shows the reveal and hint skill objects to match the two shared skill flags, rechecking every
 * frame.
 */
using UnityEngine;

public class skillchecker : MonoBehaviour
{
    public GameObject revealSkill;
    public GameObject hintSkill;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (GLOBALCONTROL.Instance.revealSkill == true && GLOBALCONTROL.Instance.hintSkill == true)
        {
            revealSkill.SetActive(true);
            hintSkill.SetActive(true);
        }
        else if(GLOBALCONTROL.Instance.revealSkill == true && GLOBALCONTROL.Instance.hintSkill == false)
        {
            // In this case only the reveal object is touched, and the hint object keeps whatever
            // state it had.
            revealSkill.SetActive(true);
        }
        else if (GLOBALCONTROL.Instance.hintSkill == true && GLOBALCONTROL.Instance.revealSkill == false) 
        {
            hintSkill.SetActive(true);
        }
        else if(GLOBALCONTROL.Instance.hintSkill == false && GLOBALCONTROL.Instance.revealSkill == false)
        {
            // The objects are hidden only when both flags are false.
            hintSkill.SetActive(false);
            revealSkill.SetActive(false);
        }
        
    }
}
