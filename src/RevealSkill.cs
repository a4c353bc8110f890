using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Highlights the correct answer for 2 seconds at a cost of 30 HP, then a shared cooldown.
/// </summary>
public class RevealSkill : MonoBehaviour
{
    public Image correctAnswer;

    public Image RevealButton;

    public Button revealButton;

    public Color revealColor = Color.gray; // Set this to the desired color
    public Color skillrevealColor = Color.gray; // Set this to the desired color
    private Color originalColor;
    private Color answerColor;


    public healthbar PlayerHealthBar;


    public int currentHP;
    private float revealDuration = 2f; // Duration to reveal the text
    private float cooldown = 5f; // Cooldown in seconds
    private bool isRevealed = false;
    /// <summary>
    /// Static, so it is shared by every instance and survives scene loads.
    /// </summary>
    private static bool cooldownActive = false;
    private float revealTimer = 0f;





    // Start is called before the first frame update
    void Start()
    {

        answerColor = correctAnswer.color;
        originalColor = RevealButton.color;
        // HP starts from the stored maxHP, which this class lowers each use, so the loss carries
        // over between scenes.
        currentHP = GLOBALCONTROL.Instance.maxHP;
        revealButton.onClick.AddListener(OnRevealButtonPressed);

        if (cooldownActive)
        {
            RevealButton.color = skillrevealColor;
        }
        else
        {
            RevealButton.color = originalColor;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (isRevealed)
        {
            revealTimer += Time.deltaTime;
            if (revealTimer >= revealDuration)
            {
                isRevealed = false;
                revealTimer = 0f;
                correctAnswer.color = answerColor; // Reset text color
            }
        }
        else if (cooldownActive)
        {
            revealTimer += Time.deltaTime;
            if (revealTimer >= cooldown)
            {
                cooldownActive = false;
                RevealButton.color = originalColor;
            }
        }
        else
        {
            RevealButton.color = originalColor;
        }
    }

    public void OnRevealButtonPressed()
    {
        if (!isRevealed && !cooldownActive)
        {
            isRevealed = true;
            correctAnswer.color = revealColor; // Reveal text
            Invoke("ResetColor", revealDuration);
            RevealButton.color = skillrevealColor;
            cooldownActive = true; // Start the cooldown
            revealTimer = 0f; // Reset the timer for cooldown

            // Example: with maxHP 100, one use gives 70 and sets maxHP to 70; the next scene then
            // starts at 70.
            currentHP -= 30;
            PlayerHealthBar.SetHealth(currentHP);
            GLOBALCONTROL.Instance.maxHP = currentHP;

        }
    }

    private void ResetColor()
    {
        correctAnswer.color = answerColor;
    }
}
