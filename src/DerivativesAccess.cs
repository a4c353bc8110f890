/*
 * Shows panelUi half a second after a Player-tagged collider enters this trigger.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DerivativesAccess : MonoBehaviour
{
    public GameObject panelUi;
    public void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            StartCoroutine(Access());
        }
    }

    private IEnumerator Access()
    {
        yield return new WaitForSeconds(0.5f);
        panelUi.SetActive(true);
    }
}
