using UnityEngine;

/// <summary>
/// Patrols along x between leftPoint and rightPoint, flipping the sprite on each turn.
/// </summary>
public class enemypatrol : MonoBehaviour
{
    public float moveSpeed;
    public Transform leftPoint;
    public Transform midPoint;
    public Transform rightPoint;
    public SpriteRenderer spriteRenderer;
    private bool movingRight = true;

    private void Start()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
    }

    private void Update()
    {
        if (movingRight)
    {
        transform.position += Vector3.right * moveSpeed * Time.deltaTime;
        if (transform.position.x > rightPoint.position.x)
        {
            movingRight = false; // change direction to left when reaching right point
            FlipSprite();
        }
    }
    else
    {
        transform.position += Vector3.left * moveSpeed * Time.deltaTime;
        if (transform.position.x < leftPoint.position.x)
        {
            movingRight = true; // change direction to right when reaching left point
            FlipSprite();
        }
    }

    // check if enemy is moving right and has reached the midpoint, flip sprite and set movingRight to false
    if (!movingRight && transform.position.x <= midPoint.position.x)
    {
        movingRight = true;
        FlipSprite();
    }
    // check if enemy is moving left and has reached the midpoint, flip sprite and set movingRight to true
    else if (movingRight && transform.position.x >= midPoint.position.x)
    {
        movingRight = false;
        FlipSprite();
    }
}

private void FlipSprite()
{
    spriteRenderer.flipX = !spriteRenderer.flipX;
}
}
