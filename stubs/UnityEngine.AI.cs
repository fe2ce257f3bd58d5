// Stand-in for Unity's navigation (UnityEngine.AI): an agent that, while enabled, moves its object
// straight toward its destination at its speed and stops at stoppingDistance. There is no nav mesh.
namespace UnityEngine.AI
{
    public class NavMeshAgent : MonoBehaviour
    {
        public float speed = 3.5f;
        public float stoppingDistance;
        Vector3 destination;
        bool going;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            going = true;
            return true;
        }

        void Update()
        {
            if (going && Vector3.Distance(transform.position, destination) > stoppingDistance)
                transform.position = Vector3.MoveTowards(transform.position, destination, speed * Time.deltaTime);
        }
    }
}
