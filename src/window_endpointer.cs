/*
 * Turns a child "Pointer" toward the fixed world point (200, 45), seen from the main camera. When
 * that point is off screen, the pointer is pinned to the nearest screen edge.
 */
using UnityEngine;
using TMPro;
using CodeMonkey.Utils;
using UnityEngine.UI;

public class window_endpointer : MonoBehaviour
{
    [SerializeField] private Camera uiCamera;
    private Vector3 targetposition;
    private RectTransform pointerRectTransform;

    private void Awake()
    {
        targetposition = new Vector3(200, 45);
        // Needs a child named Pointer with a RectTransform.
        pointerRectTransform = transform.Find("Pointer").GetComponent<RectTransform>();
    }

    private void Update()
    {
        Vector3 toPosition = targetposition;
        Vector3 fromPosition = Camera.main.transform.position;
        // Dropping z keeps the direction in the 2D plane.
        fromPosition.z = 0f;
        Vector3 dir = (toPosition - fromPosition).normalized;
        float angle = UtilsClass.GetAngleFromVectorFloat(dir);
        // The angle from UtilsClass becomes the pointer's z rotation, so it spins only within the
        // screen plane.
        pointerRectTransform.localEulerAngles = new Vector3(0, 0, angle);
        Vector3 targetPositionScreenPoint = Camera.main.WorldToScreenPoint(targetposition);
        // Exactly on an edge counts as outside.
        bool isEdgeTarget = targetPositionScreenPoint.x <= 0 || targetPositionScreenPoint.x >= Screen.width || targetPositionScreenPoint.y <= 0 || targetPositionScreenPoint.y >= Screen.height;


        Debug.Log(isEdgeTarget + " " + targetPositionScreenPoint);

        // While the target is on screen the pointer keeps its last position. For example, a target
        // at screen (-50, 300) on an 800×600 screen is clamped to (0, 300).
        if (isEdgeTarget)
        {
            // Outside
            Vector3 pointerScreenPosition = targetPositionScreenPoint;

            // Change this to left side point of screen
            if (pointerScreenPosition.x <= 0f)
            {
                pointerScreenPosition.x = 0f;
            }

            // Change this to right side point of screen
            if (pointerScreenPosition.x >= Screen.width)
            {
                pointerScreenPosition.x = Screen.width;
            }

            // Change this to top side point of screen
            if (pointerScreenPosition.y <= 0f)
            {
                pointerScreenPosition.y = 0f;
            }

            // Change this to bottom side point of screen
            if (pointerScreenPosition.y >= Screen.height)
            {
                pointerScreenPosition.y = Screen.height;
            }
            // Uses uiCamera because the pointer belongs to the UI, which that camera renders.
            Vector3 pointerPos = uiCamera.ScreenToWorldPoint(pointerScreenPosition);
            pointerRectTransform.position = pointerPos;
            // Resets local z so the pointer stays on its canvas plane.
            pointerRectTransform.localPosition = new Vector3(pointerRectTransform.localPosition.x, pointerRectTransform.localPosition.y, 0f);
        }
    }
}
