// Stand-in for the engine's navigation agent: it walks straight to its destination at its
// speed while it is not stopped.
namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public bool isStopped;
        bool hasDestination;
        Vector3 destination;

        public float remainingDistance { get { return hasDestination ? Vector3.Distance(transform.position, destination) : 0; } }

        public void SetDestination(Vector3 target)
        {
            destination = target;
            hasDestination = true;
        }

        public void Stop() { isStopped = true; }
        public void Resume() { isStopped = false; }

        void Update()
        {
            if (hasDestination && !isStopped)
                transform.position = Vector3.MoveTowards(transform.position, destination, speed * Time.deltaTime);
        }
    }
}
