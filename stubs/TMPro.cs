// Stand-in for TextMeshPro (namespace TMPro): a UI text with its string and colour. Nothing is drawn.
namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.UI.Graphic
    {
        public string text = "";
    }
}
