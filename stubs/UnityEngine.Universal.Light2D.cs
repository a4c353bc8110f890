// Stand-in for the Universal Render Pipeline's 2D light (Light2D in
// UnityEngine.Experimental.Rendering.Universal): it keeps its colour. Nothing is lit.
namespace UnityEngine.Experimental.Rendering.Universal
{
    public class Light2D : Behaviour
    {
        public Color color = Color.white;
    }
}
