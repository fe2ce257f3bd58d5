// Stand-in for the Invector third-person controller and camera: ThirdPersonController walks the
// player toward the point that the example's walk command gives while it is enabled, facing the way
// it goes; TPCamera keeps behind its target, with its own pitch, facing the way the target faces.
using UnityEngine;

namespace Invector.CharacterController
{
    public class ThirdPersonController : MonoBehaviour
    {
        public float speed = 10f;
        Vector3 goal;
        public bool walking;

        public void WalkTo(Vector3 point)
        {
            goal = new Vector3(point.x, 0f, point.z);
            walking = true;
        }

        void Update()
        {
            Vector3 way = goal - new Vector3(transform.position.x, 0f, transform.position.z);
            if (!walking) return;
            if (way.magnitude < 0.01f) { walking = false; return; }
            transform.rotation = Quaternion.LookRotation(way);
            transform.position += way.normalized * System.Math.Min(speed * Time.deltaTime, way.magnitude);
        }
    }
}

public class TPCamera : MonoBehaviour
{
    public Transform target;
    public float distance = 4f;
    public bool useSmooth = true;

    void Update()
    {
        transform.rotation = Quaternion.Euler(transform.eulerAngles.x, target.eulerAngles.y, 0f);
        transform.position = target.position - Quaternion.Euler(0f, target.eulerAngles.y, 0f) * Vector3.forward * distance;
    }
}
