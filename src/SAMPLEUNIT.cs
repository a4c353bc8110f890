/*
 * Inspector data for a unit: name, damage and hit points, read by SAMPLEHUD.
 */
using UnityEngine;

public class SAMPLEUNIT : MonoBehaviour
{

    public string unitname;
    public int damage;
    public int maxHP;
    public int currentHP;
    
}
