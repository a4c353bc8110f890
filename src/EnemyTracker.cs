using UnityEngine;

/// <summary>
/// Sits on "GameMaster" and records each dungeon enemy defeated where the dungeon's counters read it.
/// </summary>
public class EnemyTracker : MonoBehaviour
{
    public void Add_DefeatedEnemy()
    {
        GLOBALCONTROL.Instance.dungeonNO1enemies++;
        enemydungeonstats.enemiesDefeated++;
    }
}
