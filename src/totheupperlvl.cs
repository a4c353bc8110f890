using UnityEngine;

/// <summary>
/// Confirm shows the timer and hides the prompt panel.
/// </summary>
public class totheupperlvl : MonoBehaviour
{

    public GameObject panel;
    public GameObject Timer;
    // Start is called before the first frame update

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Confirm()
    {
        Timer.SetActive(true);
        panel.SetActive(false);
    }

}
