/*
 * Moves this object to the mouse's world position every frame.
 */
using UnityEngine;

public class SpriteMaskCursor : MonoBehaviour
{
    private Camera cam;

    void Awake()
    {
        cam= Camera.main;
    }

    private void Update()
    {
        // The Vector2 cast drops depth, so z ends at 0.
        transform.position= (Vector2)cam.ScreenToWorldPoint(Input.mousePosition);
    }
   

}
