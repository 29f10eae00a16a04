// Stand-in for Unity's navigation (UnityEngine.AI): no NavMesh, an agent walks straight to its
// destination.
namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        Vector3? destination;

        public float speed = 3.5f;

        /// <summary>Only an enabled agent on an active object takes a destination.</summary>
        public bool SetDestination(Vector3 target)
        {
            if (!enabled || !gameObject.activeInHierarchy)
                return false;
            destination = target;
            return true;
        }

        /// <summary>Each frame: speed units a second towards the destination. A disabled agent loses its path.</summary>
        internal void Walk()
        {
            if (!enabled)
                destination = null;
            if (destination == null || !gameObject.activeInHierarchy)
                return;
            var way = destination.Value - transform.position;
            float left = way.magnitude, step = speed * Time.deltaTime;
            if (left <= step)
            {
                transform.position = destination.Value;
                destination = null;
                return;
            }
            transform.position += new Vector3(way.x * step / left, way.y * step / left, way.z * step / left);
        }
    }
}
