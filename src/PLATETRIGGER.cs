/*
 * Activates CombatPanel1 on any 2D collision, whatever the other object is.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class PLATETRIGGER : MonoBehaviour
{
    public GameObject CombatPanel1;

    void OnCollisionEnter2D(Collision2D collision)
    {
        CombatPanel1.SetActive(true);
    }
}
