/*
 * Steps through a list of dialogue lines, one line per continue. After the last line it opens the
 * quest panel, hides the dialogue, the completion marker and the trapdoor, and marks quest 4
 * started.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class trapdoordialogue : MonoBehaviour
{
    public List<string> dialogues;
    public Text dialogueText;
    public GameObject QUESTPANEL;

    private int currentDialogueIndex;
    public GameObject NPCDIALOGUE;
    public GameObject questcomplete;

    //PROCDURAL QUESTS
    public int q1status;
    public int q1finish;

    public GameObject trapdoor;

    public int q4status;

    void Start()
    {
        // The index starts at 0, so the list needs at least one line.
        dialogueText.text = dialogues[currentDialogueIndex];

     
    }

    public void ContinueDialogue()
    {
        currentDialogueIndex++;

        if (currentDialogueIndex < dialogues.Count)
        {
            dialogueText.text = dialogues[currentDialogueIndex];
        }
        else
        {
            // With 3 lines, the third continue lands here, and any later calls land here too.
            QUESTPANEL.SetActive(true);
            NPCDIALOGUE.SetActive(false);
            questcomplete.SetActive(false);
            trapdoor.SetActive(false);

            //PROCDURAL QUESTS
            q4status = 1;
            QUESTSTATUS.Instance.quest4START = q4status;

        }
    }
}
