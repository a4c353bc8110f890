/*
 * Copies a SAMPLEUNIT's name and hit points onto a text label and a slider.
 */
using UnityEngine;
using UnityEngine.UI;

public class SAMPLEHUD : MonoBehaviour
{
    public Text nameText;
    public Slider hpSlider;
    public void SetHUD(SAMPLEUNIT unit)
    {
        nameText.text = unit.unitname;
        // Max goes first because the slider clamps value to its range; with the default max of 1,
        // 30 HP would become 1.
        hpSlider.maxValue= unit.maxHP;
        hpSlider.value= unit.currentHP;
    }
    public void SetHP (int hp)
    {
        hpSlider.value=hp;
    }
}
