// Stand-in for the A* Pathfinding Project's AIPath (namespace Pathfinding): no graph and no path
// search; the agent heads straight for its destination at maxSpeed and reports that velocity.
namespace Pathfinding
{
    using UnityEngine;

    public class AIPath : MonoBehaviour
    {
        public float maxSpeed = 1f;
        public Vector3 destination = new Vector3(float.PositiveInfinity, float.PositiveInfinity, float.PositiveInfinity);
        public Vector3 desiredVelocity { get; private set; }

        void Update()
        {
            Vector3 offset = destination - transform.position;
            bool none = float.IsInfinity(destination.x) || offset.magnitude < 1e-4f;
            desiredVelocity = none ? Vector3.zero : offset.normalized * maxSpeed;
            float step = maxSpeed * Time.deltaTime;
            if (!none) transform.position = offset.magnitude <= step ? destination : transform.position + desiredVelocity * Time.deltaTime;
        }
    }
}
