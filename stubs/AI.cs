// Stand-in for Unity's navigation (UnityEngine.AI): an agent walks straight to its destination at its
// speed, turning to face it; an obstacle only holds its switch.
namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f, stoppingDistance;
        public bool isStopped, updateRotation = true;
        bool hasPath;
        Vector3 target;

        public Vector3 destination { get => target; set { target = value; hasPath = true; } }
        public bool pathPending => false;

        internal override void Tick(float dt)
        {
            if (!hasPath || isStopped) return;
            var pos = transform.position;
            var to = new Vector3(target.x, pos.y, target.z);
            if (Vector3.Distance(pos, to) <= stoppingDistance) return;
            var next = Vector3.MoveTowards(pos, to, speed * dt);
            if (updateRotation && (to - pos).sqrMagnitude > 1e-6f) transform.rotation = Quaternion.LookRotation(to - pos);
            transform.position = next;
        }
    }

    public class NavMeshObstacle : Behaviour { }
}
