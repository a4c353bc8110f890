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
    /// The scene load takes effect at end of frame, so the saved position is applied to the player
    /// once the new scene has loaded.
    /// </summary>
    public void OnClick()
    {
        SceneManager.LoadScene(8);
        // Missing PlayerPrefs keys return 0, so an unsaved position becomes the origin.
        x = PlayerPrefs.GetFloat("x");
        y = PlayerPrefs.GetFloat("y");
        z = PlayerPrefs.GetFloat("z");

        SceneManager.sceneLoaded += PlacePlayer;
    }

    void PlacePlayer(Scene scene, LoadSceneMode mode)
    {
        SceneManager.sceneLoaded -= PlacePlayer;
        GameObject.FindGameObjectWithTag("Player").transform.position = new Vector3(x, y, z);
    }

}
