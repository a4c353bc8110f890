using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Picks random question panels; a correct answer deals 20 damage to the enemy.
/// </summary>
public class questioncontroller : MonoBehaviour
{
    public Text questionText;
    public Button correctAnswerButton;
    public Button wrongAnswerButton;
    public GameObject nextQuestionPanel;
    public List<GameObject> questionPanels;
    public healthbar enemyhealthbar;

    private int currentQuestionIndex;
    private int enemyhealth = 40;
    public GameObject questionpanel;

    public GameObject enemyui;

    private void Start()
    {
        // Randomly select a question
        currentQuestionIndex = Random.Range(0, questionPanels.Count);
        ActivateQuestionPanel(currentQuestionIndex);

        // Set up button listeners
        correctAnswerButton.onClick.AddListener(OnCorrectAnswerButtonClicked);
        wrongAnswerButton.onClick.AddListener(OnWrongAnswerButtonClicked);

        enemyhealthbar.SetMaxHealth(enemyhealth);
    }

    /// <summary>
    /// Hides the answered panel and picks a new one; the same index can repeat.
    /// </summary>
    public void OnCorrectAnswerButtonClicked()
    {
        // Deal 20 damage to the enemy
       FindObjectOfType<enemycontroller>().TakeDamage(20);
        questionPanels[currentQuestionIndex].SetActive(false);
        // Activate the next question
        currentQuestionIndex = Random.Range(0, questionPanels.Count);
        ActivateQuestionPanel(currentQuestionIndex);
    }

    /// <summary>
    /// A wrong answer hides the current panel and shows nextQuestionPanel before picking another.
    /// </summary>
    public void OnWrongAnswerButtonClicked()
    {
        // Deactivate the current question panel
        DeactivateQuestionPanel(currentQuestionIndex);
        // Show the next question panel with a new random question
        currentQuestionIndex = Random.Range(0, questionPanels.Count);
        ActivateQuestionPanel(currentQuestionIndex);
    }

    private void ActivateQuestionPanel(int index)
    {
        questionPanels[index].SetActive(true);
        // Copies the first Text found under the panel into the shared question text.
        questionText.text = questionPanels[index].GetComponentInChildren<Text>().text;
    }

    private void DeactivateQuestionPanel(int index)
    {
        questionPanels[index].SetActive(false);
        nextQuestionPanel.SetActive(true);
    }
}
