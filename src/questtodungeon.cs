/*
 * Enables a dungeon trigger once quest 4 is finished, and shows the dungeon prompt when the player
 * enters it.
 */
using UnityEngine;

public class questtodungeon : MonoBehaviour
{
    public GameObject todungeon;
    public GameObject trigger;

    public int quest4;

    void Start()
    {
        //PROCEDURAL QUESTS
        quest4 = QUESTSTATUS.Instance.quest4FINISH;
    }

    /// <summary>
    /// quest4 is read only in Start, so a finish recorded later in the scene leaves the trigger as
    /// it was.
    /// </summary>
    void Update()
    {
        //PROCEDURAL QUESTS
        if (quest4 == 1)
        {
            trigger.SetActive(true);
        }
        else
        {
            trigger.SetActive(false);
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            todungeon.SetActive(true);
            Debug.Log("To dungeon");
        }
    }
}
