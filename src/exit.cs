/*
 * When its button is clicked, closes the hint panel and swaps the current riddle for the next.
 */
using UnityEngine;

public class exit : MonoBehaviour
{
    public GameObject HintPanel;

    public GameObject nextriddle;
    public GameObject currentriddle;

    public void ButtonClick()
    {
        HintPanel.SetActive(false);
        nextriddle.SetActive(true);
        currentriddle.SetActive(false);
    }

}
