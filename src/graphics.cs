using UnityEngine;

public class graphics : MonoBehaviour
{

    public Pathfinding.AIPath aiPath;

    Vector2 direction;

    // Start is called before the first frame update
    void Start()
    {
        
    }

   
    public void Update()
    {
        faceVelocity();
    }

    /// <summary>
    /// Points the sprite's right axis along the pathfinder's desired velocity. A zero velocity
    /// leaves the facing undefined.
    /// </summary>
    public void faceVelocity()
    {
        direction = aiPath.desiredVelocity;
        transform.right = direction;
    }
}
