/*
 * Shows a hint panel for five seconds when the reveal button is pressed, then keeps the button
 * gray in a cooldown for ten more seconds. Update drives both phases with one revealTimer, which
 * restarts at zero when the reveal ends. So for a press at 0 s, the panel hides at 5 s and the
 * button is usable again at 15 s. The cooldown flag is static, so every instance shares it and it
 * carries over when the scene reloads.
 */
using UnityEngine;
using UnityEngine.UI;

public class HintSkill : MonoBehaviour
{
    public GameObject HintPanel;

    public Image RevealButton;

    public Button revealButton;

    public Color skillrevealColor = Color.gray; // Set this to the desired color
    private Color originalColor;


    private float revealDuration = 5f; // Duration to reveal the text
    private float cooldown = 10f; // Cooldown in seconds
    private bool isRevealed = false;
    /// <summary>
    /// Because this is static, a new instance created while it is true starts grayed, and its
    /// revealTimer begins at zero, so it waits the full ten seconds.
    /// </summary>
    private static bool cooldownActive = false;
    private float revealTimer = 0f;





    // Start is called before the first frame update
    void Start()
    {

        originalColor = RevealButton.color;
        HintPanel.SetActive(false);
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
                HintPanel.SetActive(false);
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
            // While idle, the button color is reset every frame, overriding any other change to
            // it.
            RevealButton.color = originalColor;
        }
    }

    public void OnRevealButtonPressed()
    {
        // Presses made during the reveal or the cooldown are ignored.
        if (!isRevealed && !cooldownActive)
        {
            isRevealed = true;
            HintPanel.SetActive(true); // Reveal text
            Invoke("ResetColor", revealDuration);
            RevealButton.color = skillrevealColor;
            cooldownActive = true; // Start the cooldown
            revealTimer = 0f; // Reset the timer for cooldown
        }
    }

    private void ResetColor()
    {
        
    }
}
