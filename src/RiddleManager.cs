using UnityEngine;

/// <summary>
/// Opens the way once all three riddles are solved.
/// </summary>
public class RiddleManager : MonoBehaviour
{
    public bool[] riddles = new bool[3];

    public GameObject targetGameObject;  // Reference to the GameObject with BoxCollider2D

    public GameObject activateGameObject;  // GameObject to be activated when all riddles are true

    private BoxCollider2D targetCollider;

    void Start()
    {
        // Get the BoxCollider2D component from the target GameObject
        targetCollider = targetGameObject.GetComponent<BoxCollider2D>();

        
    }

    void Update()
    {
        if (AllRiddlesTrue())
        {
            // Activate the GameObject
            activateGameObject.SetActive(true);
            // Runs every frame after completion; turning off the collider lets the player pass.
            targetCollider.enabled = false;  // Disable the BoxCollider2D component

        }
    }

    /// <summary>
    /// Must be true for every entry; an empty array would count as solved.
    /// </summary>
    bool AllRiddlesTrue()
    {
        for (int i = 0; i < riddles.Length; i++)
        {
            if (!riddles[i])
            {
                return false;
            }
        }
        return true;
    }

    public void SetRiddleOneTrue()
    {
        riddles[0] = true;
    }

    public void SetRiddleTwoTrue()
    {
        riddles[1] = true;
    }

    public void SetRiddleThreeTrue()
    {
        riddles[2] = true;
    }
}
