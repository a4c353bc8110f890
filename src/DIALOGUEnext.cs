/*
 * Shows dialogue lines one at a time, switching colour between them; after the last line it opens
 * the quest panel and hides the NPC, its dialogue and the trapdoor.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class DIALOGUEnext : MonoBehaviour
{
    public List<string> dialogues;
    public Text dialogueText;
    public GameObject QUESTPANEL;
    private int currentDialogueIndex;
    public GameObject NPCDIALOGUE;
    public GameObject questcomplete;
    public int q1status;
    public int q1finish;
    public GameObject trapdoor;
    public GameObject NPC;

    // Start is called before the first frame update
    void Start()
    {
        // Needs at least one entry; index 0 keeps the Text's own colour.
        dialogueText.text = dialogues[currentDialogueIndex];
        // Writes this component's q1finish into the shared quest state.
        QUESTSTATUS.Instance.quest1FINISH = q1finish;
    }

    public void ContinueDialogue()
    {
        currentDialogueIndex++;
        if (currentDialogueIndex < dialogues.Count)
        {
            // Even indexes are black and odd ones blue, so two speakers can take turns.
            if (currentDialogueIndex % 2 == 0)
            {
                dialogueText.color = Color.black;
            }
            else
            {
                dialogueText.color = Color.blue;
            }
            dialogueText.text = dialogues[currentDialogueIndex];
        }
        else
        {
            QUESTPANEL.SetActive(true);
            NPCDIALOGUE.SetActive(false);
            questcomplete.SetActive(false);
            trapdoor.SetActive(false);
            NPC.SetActive(false);
           
        }
    }
}
