/*
 * Types one sentence into a TextMeshPro label character by character, starting on the first frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class DIALOGUE : MonoBehaviour
{
    public TextMeshProUGUI textDisplay;
    public string[] sentences;
    /// <summary>
    /// index is never changed in this class, so sentences[0] is the sentence typed.
    /// </summary>
    private int index;
    public float TypingSpeed;

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(Type());
    }
    IEnumerator Type()
    {
       foreach (char letter in sentences[index].ToCharArray()) 
        {
            textDisplay.text += letter;
            // Pauses TypingSpeed seconds after each character; 0.05 seconds over 20 characters
            // takes about one second.
            yield return new WaitForSeconds(TypingSpeed);
        }
    }
}
