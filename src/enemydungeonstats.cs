using UnityEngine;
using UnityEngine.UI;

public class enemydungeonstats : MonoBehaviour
{

    /// <summary>
    /// These static counters persist across scenes. Here only enemiesDefeated is shown on screen.
    /// </summary>
    public static int totalEnemiesInDungeon = 1;
    public static int enemiesDefeated = 0;
    public static int totalEnemiesDefeated = 0;
    public GameObject Victory;
    public Text objective;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

        
        objective.text = enemiesDefeated.ToString();
    }
}
