// Stand-in for Unity's 3D physics (UnityEngine.PhysicsModule): only the Collision message type. The
// stand-in has no 3D physics, so OnCollisionEnter never fires.
namespace UnityEngine
{
    public class Collision
    {
        public GameObject gameObject { get; internal set; }
    }
}
