/*
 * Presents a shuffled list of question objects one at a time against an enemy with 40 health. Each
 * question is removed from the list once it is answered. A correct answer deals 20 damage, so two
 * correct answers defeat the enemy and close the panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class trainingquestion : MonoBehaviour
{
    public List<GameObject> questionObjects;
    public GameObject enemyObject;
    public healthbar Enemyhealthbar;

    private int enemyHealth = 40;
    public GameObject questionpanel;

    void Start()
    {
        questionObjects[0].SetActive(false);
        // The list is shuffled in place, so the inspector order only decides which object is
        // hidden first.
        ShuffleList(questionObjects);
        questionObjects[0].SetActive(true);
        Enemyhealthbar.SetMaxHealth(enemyHealth);
    }

    void ShuffleList(List<GameObject> list)
    {
        for (int i = list.Count - 1; i > 0; i--)
        {
            // The upper bound is exclusive, so rnd ranges from 0 to i.
            int rnd = Random.Range(0, i + 1);
            GameObject temp = list[i];
            list[i] = list[rnd];
            list[rnd] = temp;
        }
    }
    public void NextQuestion()
    {
        questionObjects[0].SetActive(false);
        // Removing the front item means each question is shown at most once.
        questionObjects.RemoveAt(0);

        if (questionObjects.Count == 0)
        {
            enemyObject.SetActive(false);
            questionpanel.SetActive(false);
            return;
        }

        ShuffleList(questionObjects);
        questionObjects[0].SetActive(true);
    }

    public void CorrectAnswerClicked()
    { 
        enemyHealth = enemyHealth - 20;
        Enemyhealthbar.SetHealth(enemyHealth);

        NextQuestion();
        if (enemyHealth <= 0)
        {
            questionpanel.SetActive(false);
            enemyObject.SetActive(false);
            // NextQuestion may already have shown a new question, so it is hidden again; the count
            // check covers a list emptied by the removal.
            if (questionObjects.Count > 0) questionObjects[0].SetActive(false);
        }
    }
}
