using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Empty component with no behaviour.
/// </summary>
public class player : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
