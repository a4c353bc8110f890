using UnityEngine;

/// <summary>
/// Moves the body at a constant speed in the input direction; diagonal movement is not faster.
/// </summary>
public class PlayerIconMovement : MonoBehaviour
{
    public float speed;
    Vector2 moveVelocity;

    Rigidbody2D rb;




    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        Vector2 moveInput = new Vector2(Input.GetAxis("Horizontal"), Input.GetAxis("Vertical"));

        // The velocity is read in Update and applied in FixedUpdate, so movement keeps to the
        // physics step.
        moveVelocity = moveInput.normalized * speed;
        
    }

    private void FixedUpdate()
    {
        rb.MovePosition(rb.position + moveVelocity * Time.fixedDeltaTime);
    }
}
