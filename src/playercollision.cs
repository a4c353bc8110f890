/*
 * Declares an empty collision callback, so contacts do nothing here.
 */
using UnityEngine;

public class playercollision : MonoBehaviour
{
    void OnCollisionEnter()
    {


    }

}
