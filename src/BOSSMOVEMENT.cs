/*
 * Adds speedIncreaseAmount to the AIPath's maximum speed for each flag that newly becomes true.
 */
using UnityEngine;
using UnityEngine.UI;
using Pathfinding;

public class BOSSMOVEMENT : MonoBehaviour
{
    public float speedIncreaseAmount = 0.1f;
    public bool[] flags;
    public AIPath aiPath;
    /// <summary>
    /// The count of true flags already turned into speed; the speed never goes down again.
    /// </summary>
    private int numFlagsTrue;

    void Update()
    {
        int numTrueFlags = 0;
        foreach (bool flag in flags)
        {
            if (flag) { numTrueFlags++; }
        }
        if (numTrueFlags > numFlagsTrue)
        {
            // For example, going from 0 to 2 true flags with 0.1 per flag adds 0.2 in one frame.
            aiPath.maxSpeed += speedIncreaseAmount * (numTrueFlags - numFlagsTrue);
            numFlagsTrue = numTrueFlags;
            Debug.Log("A flag has turned true. Current speed: " + aiPath.maxSpeed);
        }
    }

    /// <summary>
    /// Sets the first false flag; it does nothing when all flags are true. The speed changes in the
    /// next Update.
    /// </summary>
    public void IncreaseSpeed()
    {
        for (int i = 0; i < flags.Length; i++)
        {
            if (!flags[i])
            {
                flags[i] = true;
                Debug.Log("Flag " + i + " has turned true.");
                break;
            }
        }
    }
}
