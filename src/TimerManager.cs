using UnityEngine;

/// <summary>
/// Tracks three reveal skills; each becomes usable again 30 seconds after its last use.
/// </summary>
public class TimerManager : MonoBehaviour
{
    [HideInInspector] public float gameTimer;
    public float gameDuration = 30f;

    public float[] revealSkillCooldowns = { 30f, 30f, 30f }; // Cooldown duration for each reveal skill

    /// <summary>
    /// Starting at -1 makes every skill usable once 29 seconds of game time have passed.
    /// </summary>
    public float[] lastRevealSkillUsedTimes = { -1f, -1f, -1f }; // Time when each reveal skill was last used

    void Update()
    {
        // Update the game timer
        gameTimer += Time.deltaTime;
    }

    /// <summary>
    /// The index must be 0 to 2 or the array lookup throws.
    /// </summary>
    public bool CanUseRevealSkill(int revealSkillIndex)
    {
        // Check if the reveal skill is off cooldown
        if (Time.time - lastRevealSkillUsedTimes[revealSkillIndex] >= revealSkillCooldowns[revealSkillIndex])
        {
            return true;
        }
        return false;
    }

    public void StartCooldown(int revealSkillIndex)
    {
        // Start the cooldown for the specified reveal skill
        lastRevealSkillUsedTimes[revealSkillIndex] = Time.time;
    }
}
