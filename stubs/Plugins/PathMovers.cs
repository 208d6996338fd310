// Stand-ins for the path-mover plug-ins: iMove (traffic) and hoMove (owners) walk their
// transform from waypoint to waypoint, round the loop.
using UnityEngine;

public class PathMover : MonoBehaviour
{
    public Transform[] waypoints;
    public float speed = 3;
    protected bool moving;
    int next;

    void Update()
    {
        if (!moving || waypoints == null || waypoints.Length == 0) return;
        Vector3 target = waypoints[next].position;
        Vector3 p = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
        transform.position = p;
        if ((p - target).sqrMagnitude == 0) next = (next + 1) % waypoints.Length;
        Face(target);
    }

    protected virtual void Face(Vector3 target) { }
}

public class iMove : PathMover
{
    // Also the engine's Start message: the mover sets off when its object starts.
    public void Start() { moving = true; }
    public void Stop() { moving = false; }
}

public class hoMove : PathMover
{
    public bool orientToPath = true;

    void Start() { moving = true; }
    public void Pause() { moving = false; }
    public void Resume() { moving = true; }

    protected override void Face(Vector3 target)
    {
        if (orientToPath) transform.LookAt(target);
    }
}
