// Stand-in for the Curvy spline controller (FluffyUnderware.Curvy.Controllers): a straight spline,
// so while enabled it moves its object forward along its facing at Speed units a second.
using UnityEngine;

namespace FluffyUnderware.Curvy.Controllers
{
    public class SplineController : MonoBehaviour
    {
        public float Speed;

        void Update()
        {
            transform.position += transform.forward * Speed * Time.deltaTime;
        }
    }
}
