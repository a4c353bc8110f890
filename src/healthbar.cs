/*
 * Drives a UI slider as a health bar, tinting the fill from a gradient by the slider's fraction of
 * its maximum.
 */
using UnityEngine.UI;
using UnityEngine;

public class healthbar : MonoBehaviour
{

    public Slider slider;
    public Gradient gradient;
    public Image fill;

    public void SetMaxHealth(int health)
    {
        slider.maxValue = health;
        slider.value = health;

        fill.color = gradient.Evaluate(1f);

    }

    public void SetHealth(int health)
    {
        slider.value = health;
        // With a minimum of 0, e.g. 60 out of 100 picks the gradient colour at 0.6.
        fill.color = gradient.Evaluate(slider.normalizedValue);
    }
}
