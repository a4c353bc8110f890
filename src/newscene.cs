using UnityEngine;
using UnityEngine.SceneManagement;


public class newscene : MonoBehaviour
{


    public float x;
    public float y;
    public float z;


    // Start is called before the first frame update
    void Start()
    {



    }

    // Update is called once per frame
    void Update()
    {



    }


    /// <summary>
    /// The scene load takes effect at end of frame, so the position set below applies to this
    /// object in the current scene.
    /// </summary>
    public void OnClick()
    {
        SceneManager.LoadScene(8);
        // Missing PlayerPrefs keys return 0, so an unsaved position becomes the origin.
        x = PlayerPrefs.GetFloat("x");
        y = PlayerPrefs.GetFloat("y");
        z = PlayerPrefs.GetFloat("z");

        Vector3 temp = new Vector3(x, y, z);



        transform.position = temp;
    }

}
