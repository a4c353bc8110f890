using UnityEngine;

/// <summary>
/// Chases the player only when within aggroRange and the straight line to the player crosses
/// nothing on obstacleLayer.
/// </summary>
public class ENEMYAIenhanced : MonoBehaviour
{
    public float aggroRange = 5f; // Range within which the enemy detects the player
    public float speed = 5f; // Speed at which the enemy moves
    public LayerMask obstacleLayer; // LayerMask to identify obstacles
    public Color originalColor; // Original color of the enemy sprite
    public Color aggroColor; // Color of the enemy sprite when aggroed
    public GameObject collisionPanel; // Panel that appears when the player collides with the enemy

    private GameObject player; // Reference to the player GameObject
    private SpriteRenderer spriteRenderer; // Reference to the SpriteRenderer component of the enemy sprite

    private void Start()
    {
        // Find the player GameObject with the tag "Player"
        player = GameObject.FindGameObjectWithTag("Player");
        // Get the SpriteRenderer component of the enemy sprite
        spriteRenderer = GetComponent<SpriteRenderer>();
        // Store the original color of the enemy sprite
        originalColor = spriteRenderer.color;
        // Deactivate the collision panel initially
        collisionPanel.SetActive(false);
    }

    /// <summary>
    /// Reverts to originalColor every frame the player is out of range or hidden, so aggroColor
    /// lasts only while the enemy can see the player.
    /// </summary>
    private void Update()
    {
        // Check if the distance between the enemy and player is less than aggro range
        if (Vector2.Distance(transform.position, player.transform.position) < aggroRange)
        {
            // Calculate a vector pointing from the enemy's position to the player's position
            Vector2 playerVector = player.transform.position - transform.position;

            // Calculate the magnitude (length) of the playerVector
            float playerVectorMagnitude = playerVector.magnitude;

            // Perform raycast from the enemy's position to check for obstacles in the line of sight
            RaycastHit2D hit = Physics2D.Linecast(transform.position, player.transform.position, obstacleLayer);

            // If raycast hit nothing (no obstacle) and player is within aggro range,move towards player
            if (hit.collider == null && playerVectorMagnitude < aggroRange)
            {
                // Move the enemy towards the player at a speed determined by the speed variable
                transform.position = Vector2.MoveTowards(transform.position, player.transform.position, speed * Time.deltaTime);

                // Check the direction the enemy is facing and adjust the sprite accordingly
                if (player.transform.position.x < transform.position.x)
                {
                    // The sprite's unflipped art faces left: flipX stays false while the player is
                    // to the left.
                    spriteRenderer.flipX = false;
                }
                else
                {
                    spriteRenderer.flipX = true;
                }

                // Change the sprite to aggroColor when the player is spotted
                spriteRenderer.color = aggroColor;

                // Debug message indicating the player is in line of sight of the enemy
                Debug.Log("The player is in line of sight of the enemy.");
            }
            else // If raycast hit an obstacle or player is outside aggro range
            {
                // Change the sprite to its original color when player is not detected
                spriteRenderer.color = originalColor;

                // Debug message indicating the player has vanished from the enemy's line of sight
                Debug.Log("The player vanished.");
            }
        }
        else // If player is outside aggro range
        {
            // Change the sprite to its original color when player is not detected
            spriteRenderer.color = originalColor;
        }
    }

    /// <summary>
    /// The panel opens on physics contact only, which needs a non-trigger collider on both objects.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D collision)
    {
        // Check if the colliding object has the tag "Player"
        if (collision.gameObject.CompareTag("Player"))
        {
            // Activate the collision panel when the player collides with the enemy
            collisionPanel.SetActive(true);
        }
    }
}
