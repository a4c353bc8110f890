/*
 * Button handlers for a riddle panel. A correct answer closes the panel and prompts and shows the
 * clue; a wrong one takes 20 from time.startingTime. The SetRiddle methods forward to
 * RiddleManager, which acts once all three flags are set.
 */
using UnityEngine;
using UnityEngine.EventSystems;


public class RIDDLE : MonoBehaviour
{
    public time time;
    public GameObject clue;
    public GameObject panel;
    public GameObject prompt;
    public GameObject eprompt;
    public RiddleManager riddleManager;

    public void CheckButton(bool isCorrect)
    {
        if (isCorrect)
        {
            clue.SetActive(true);
        }
    }

    public void Correct()
    {
        panel.SetActive(false);
        clue.SetActive(true);
        prompt.SetActive(false);
        eprompt.SetActive(false);
    }

    public void Wrong()
    {
        // This has no lower bound here; five wrong answers take 100 off.
        time.startingTime = time.startingTime - 20;
    }

    public void SetRiddleOneTrue()
    {
        riddleManager.SetRiddleOneTrue();
    }

    public void SetRiddleTwoTrue()
    {
        riddleManager.SetRiddleTwoTrue();
    }


    public void SetRiddleThreeTrue()
    {
        riddleManager.SetRiddleThreeTrue();
    }
}
