/*
 * Logs whether this answer option is correct, based on its isCorrect flag.
 */
using UnityEngine;

public class NewBehaviourScript : MonoBehaviour
{

    public bool isCorrect;

    public void Answer()
    {
        if (isCorrect)
        {
            Debug.Log("Correct Answer");
        }
        else 
        {
            Debug.Log("Wrong Answer");
        }
    }

}
