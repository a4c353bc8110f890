using UnityEngine;

public class Cursory : MonoBehaviour
{

    SpriteRenderer rend;
    // Start is called before the first frame update
    void Start()
    {
        // Hides the system cursor so this sprite stands in for it.
        Cursor.visible = false;
        rend = GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        // Converting to Vector2 drops the camera's z, so the sprite sits at z 0.
        Vector2 cursorPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        transform.position = cursorPos;
    }
}
