using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Steps through a list of lines in a UI Text and hides the back object after the last one.
/// </summary>
public class RNDMDIALOGUE : MonoBehaviour
{
    public List<string> dialogues;
    public Text dialogueText;
    public GameObject back;
    private int currentDialogueIndex = 0;

    // Start is called before the first frame update
    void Start()
    {
        // dialogues must hold at least one line, or this indexing throws.
        dialogueText.text = dialogues[currentDialogueIndex];
    }

    public void ContinueDialogue()
    {
        currentDialogueIndex++;

        // With three lines, the third call moves the index to 3 and hides back; later calls keep
        // hiding it.
        if (currentDialogueIndex < dialogues.Count)
        {
            dialogueText.text = dialogues[currentDialogueIndex];
        }
        else
        {
            back.SetActive(false);
        }
    }
}
