/*
 * Pushes this body right at 5 units per second each frame until it collides with the assigned
 * player, then stops it and shows the panel.
 */
using UnityEngine;

public class sanple : MonoBehaviour
{
    public Rigidbody2D enemyRb;
    public GameObject player;
    public GameObject panel;
    private bool isColliding = false;

    void Start()
    {
        enemyRb = GetComponent<Rigidbody2D>();
    }

    void Update()
    {

        // The flag is never cleared, so after the hit the body stays stopped.
        if (!isColliding)
        {
            enemyRb.velocity = new Vector2(5, 0);
        }
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject == player)
        {
            isColliding = true;
            enemyRb.velocity = Vector2.zero;
            panel.SetActive(true);
        }
    }
}
