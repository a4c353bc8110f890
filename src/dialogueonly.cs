/*
 * Shows one line from a dialogue list per ContinueDialogue call, alternating the text color by
 * index. After the last line it hides the dialogue panel and the trapdoor. Start also marks quest
 * 1 as finished in QUESTSTATUS as soon as this object starts.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class dialogueonly : MonoBehaviour
{
    //NPC1 QUEST
    public List<string> dialogues;
    public Text dialogueText;
    public GameObject QUESTPANEL;
    private int currentDialogueIndex;
    public GameObject NPCDIALOGUE;
    public GameObject questcomplete;
    public int q1status;
    private int quest = 1;
    public int q1finish;
    public GameObject trapdoor;
    public GameObject NPC;
    
    void Start()
    {
        // The list needs at least one line, since index 0 is read before any check.
        dialogueText.text = dialogues[currentDialogueIndex];
        
        q1finish = quest;
        QUESTSTATUS.Instance.quest1FINISH = q1finish;
        
    }

    public void ContinueDialogue()
    {
        currentDialogueIndex++;
        if (currentDialogueIndex < dialogues.Count)
        {

            if (currentDialogueIndex % 2 == 0)
                dialogueText.color = Color.black;
            else
                dialogueText.color = Color.blue;

            dialogueText.text = dialogues[currentDialogueIndex];

        }
       

        else
        {
            NPCDIALOGUE.SetActive(false);
            trapdoor.SetActive(false);

        }
    }
}
