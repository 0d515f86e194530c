// Stand-in for the Unity engine's physics and camera (UnityEngine): box colliders, trigger messages
// and raycasts; rigidbodies keep their values and are not simulated.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    // An axis-aligned box of a size, centred on its object.
    public class Collider : Component
    {
        public bool isTrigger;
        public Vector3 size = new Vector3(1, 1, 1);

        internal bool Overlaps(Collider other) => Enumerable.Range(0, 3).All(axis =>
            Math.Abs(transform.position[axis] - other.transform.position[axis]) < (size[axis] + other.size[axis]) / 2);

        // How far along the ray it is first crossed, or infinity.
        internal float Distance(Ray ray)
        {
            float near = 0, far = float.PositiveInfinity;
            for (int axis = 0; axis < 3; axis++)
            {
                float offset = ray.origin[axis] - transform.position[axis], d = ray.direction[axis], half = size[axis] / 2;
                if (d == 0)
                {
                    if (Math.Abs(offset) > half)
                        return float.PositiveInfinity;
                    continue;
                }
                float t1 = (-half - offset) / d, t2 = (half - offset) / d;
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            return near <= far ? near : float.PositiveInfinity;
        }
    }

    public enum RigidbodyConstraints { None }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public RigidbodyConstraints constraints;
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = System.Numerics.Vector3.Normalize(direction);
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public static class Physics
    {
        internal static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        static List<Collider> Colliders() => Application.objects.Where(g => g.activeInHierarchy)
            .SelectMany(g => g.components.OfType<Collider>()).ToList();

        // The nearest active collider that the ray crosses.
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            hit = new RaycastHit
            {
                collider = Colliders().Select(c => (c, distance: c.Distance(ray))).Where(h => h.distance < float.PositiveInfinity)
                    .OrderBy(h => h.distance).Select(h => h.c).FirstOrDefault()
            };
            return hit.collider != null;
        }

        // OnTriggerEnter, Stay and Exit for each pair of active colliders, one of them a trigger,
        // that start, keep or stop overlapping.
        internal static void Triggers()
        {
            var colliders = Colliders();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                    if ((colliders[i].isTrigger || colliders[j].isTrigger) && colliders[i].Overlaps(colliders[j]))
                        now.Add((colliders[i], colliders[j]));
            foreach (var pair in now)
                Notify(touching.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter", pair);
            foreach (var pair in touching.Except(now))
                Notify("OnTriggerExit", pair);
            touching = now;
        }

        static void Notify(string message, (Collider a, Collider b) pair)
        {
            foreach (var (self, other) in new[] { (pair.a, pair.b), (pair.b, pair.a) })
                if (self.gameObject.activeInHierarchy)
                    foreach (var b in self.gameObject.components.OfType<MonoBehaviour>().ToList())
                        b.Send(message, other);
        }
    }

    public class Camera : Behaviour
    {
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

        // A ray into the screen from the screen point, taken as world x and y.
        public Ray ScreenPointToRay(Vector3 position) => new Ray(new Vector3(position.x, position.y, transform.position.z), Vector3.forward);
    }
}
