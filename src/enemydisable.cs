/*
 * Counts down a list of enemies and shows the victory panel when the last one is reported.
 */
using System.Collections.Generic;
using UnityEngine;

public class enemydisable : MonoBehaviour
{
    public List<GameObject> enemies;
    public GameObject victoryPanel;

    private int numDisabledEnemies;

    private void Start()
    {
        numDisabledEnemies = 0;
    }




    public void EnemyDisabled(GameObject enemy)
    {
        // Because each enemy is removed once counted, repeated or unlisted reports do nothing, so
        // the panel fires once when the list empties.
        if (enemies.Contains(enemy))
        {
            numDisabledEnemies++;
            enemies.Remove(enemy);

            if (enemies.Count == 0)
            { //if enemies empty , enable the pnale
                ShowVictoryPanel();
            }
        }
    }

    private void ShowVictoryPanel()
    {
        victoryPanel.SetActive(true);
    }
}
