/*
 * Spawns two copies of the character prefab at start, mirrored at x = -50 and x = 50 with no
 * rotation.
 */
using UnityEngine;

public class battlehandler : MonoBehaviour
{
    [SerializeField] private Transform pfcharacter;


    private void Start()
    {
        Instantiate(pfcharacter,new Vector3(-50f,0f),Quaternion.identity);
        Instantiate(pfcharacter,new Vector3(50f,0f),Quaternion.identity);
    }
}
