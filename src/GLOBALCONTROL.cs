using UnityEngine;

/// <summary>
/// The player's state shared across scene loads: health, dungeon progress and skill unlocks.
/// </summary>
public class GLOBALCONTROL : MonoBehaviour
{
    public static GLOBALCONTROL Instance;

    public int maxHP = 100;
    public int currentHP = 100;

    public int quest1;
    public int key;

    public int dungeonNO1enemies;
    public int trainingdungeonenemies;
    public int trainingdungeondeaths;

    public bool revealSkill;
    public bool hintSkill;


    private void Awake()
    {
        // The first instance is kept and survives loads; any later copy destroys itself so values
        // persist.
        if (Instance == null)
        {
            DontDestroyOnLoad(gameObject);
            Instance = this;
        }
        else if (Instance != this)
        {
            Destroy(gameObject);
        }
    }

    public void IncrementDeaths()
    {
        trainingdungeondeaths++;
    }
}
