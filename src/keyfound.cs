/*
 * Lets the player pick up a key. Entering the trigger shows the E prompt, and pressing E while the
 * prompt is shown adds one to the shared key count, then hides the prompt and the key.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class keyfound : MonoBehaviour
{

    public int keystatus;
    public int key_found = 1;
    public int finalstatus;

    public GameObject E;
    public GameObject Key;

    void Start()
    {
        keystatus = GLOBALCONTROL.Instance.key;
    }

    void Update()
    {
        // Needs the prompt visible, so E pressed elsewhere does nothing; hiding the prompt stops a
        // repeat pickup.
        if (E.activeSelf && Input.GetKeyDown(KeyCode.E))
        {
            // Adds to the current count, so a second pickup in the same scene adds rather than
            // overwrites.
            finalstatus = GLOBALCONTROL.Instance.key + key_found;
            GLOBALCONTROL.Instance.key = finalstatus;
            E.SetActive(false);
            Key.SetActive(false);
        }
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        // Any other collider that enters hides the prompt.
        if (collision.gameObject.tag == "Player")
        {
            E.SetActive(true);
        }

        else
        {
            E.SetActive(false);
        }
    }

}
