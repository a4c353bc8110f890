/*
 * Moves this object to the position stored under the PlayerPrefs keys x, y and z when LOAD is
 * called; Start places it at the current field values.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class onload : MonoBehaviour
{

    public float x;
    public float y;
    public float z;
    public void LOAD()
    {

        // A key that was never saved reads as 0.
        x = PlayerPrefs.GetFloat("x");
        y = PlayerPrefs.GetFloat("y");
        z = PlayerPrefs.GetFloat("z");

        transform.position = new Vector3(x, y, z);

    }

    // Start is called before the first frame update
    void Start()
    {
        transform.position = new Vector3(x, y, z);
    }
}
