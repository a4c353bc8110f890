using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Shows hoverPanel only while the pointer is over this UI element.
/// </summary>
public class HoverPanelController : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    public GameObject hoverPanel;

    // Start is called before the first frame update
    void Start()
    {
        hoverPanel.SetActive(false);
    }

    // Called when the pointer enters the UI Image
    public void OnPointerEnter(PointerEventData eventData)
    {
        hoverPanel.SetActive(true);
    }

    // Called when the pointer exits the UI Image
    public void OnPointerExit(PointerEventData eventData)
    {
        hoverPanel.SetActive(false); 
    }
}
