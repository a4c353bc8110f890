/*
 * Save stores this object's position under the PlayerPrefs keys x, y and z, then loads scene 7;
 * Load puts the object back at the stored position.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PLAYERPOS : MonoBehaviour
{
    public float x, y, z;
    // Start is called before the first frame update
    void Start()
    {

    }

    public void Save()
    {
        x = transform.position.x;
        y = transform.position.y;
        z = transform.position.z;
        PlayerPrefs.SetFloat("x", x);
        PlayerPrefs.SetFloat("y", y);
        PlayerPrefs.SetFloat("z", z);
        SceneManager.LoadScene(7);
    }
    public void Load()
    {
        // A missing key reads as 0, so Load before any Save places the object at the origin.
        x = PlayerPrefs.GetFloat("x");
        y = PlayerPrefs.GetFloat("y");
        z = PlayerPrefs.GetFloat("z");
        transform.position = new Vector3(x, y, z);

    }
    void OnCollisionEnter2D(Collision2D collision)
    {
        Debug.Log("HIT");
    }

    public void onclick()
    {

    }
}
