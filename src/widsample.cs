using UnityEngine;

/// <summary>
/// Points an arrow at the quest target and, when the target is off-screen, pins the arrow to the
/// screen edge.
/// </summary>
public class widsample : MonoBehaviour
{
    public Transform quest;
    public Transform arrow;

    // Update is called once per frame
    void Update()
    {
        Vector2 questpos = (Vector2)Camera.main.WorldToScreenPoint(quest.position);
        Vector2 arrowpos = (Vector2)Camera.main.WorldToScreenPoint(arrow.position);
        Vector2 delta = questpos - arrowpos;

        // Angle is taken in screen space, so it stays right whatever the camera zoom.
        float angle = Mathf.Atan2(delta.y, delta.x) * Mathf.Rad2Deg;
        arrow.rotation = Quaternion.AngleAxis(angle, Vector3.forward);

        // Check if the target is outside the screen bounds
        if (questpos.x < 0 || questpos.x > Screen.width || questpos.y < 0 || questpos.y > Screen.height)
        {
            // Clamp the arrow position to the screen bounds
            Vector3 clampedPos = Camera.main.WorldToScreenPoint(quest.position);
            clampedPos.x = Mathf.Clamp(clampedPos.x, 0, Screen.width);
            clampedPos.y = Mathf.Clamp(clampedPos.y, 0, Screen.height);
            // Keeps the target's depth in z, so the arrow lands in the target's plane rather than at
            // the camera.
            Vector3 worldPos = Camera.main.ScreenToWorldPoint(clampedPos);
            arrow.position = worldPos;
        }
        else
        {
            // The target is inside the screen bounds, so set the arrow position to the target position
            arrow.position = quest.position;
        }
    }

}
