// Stand-in for the engine's physics (UnityEngine: Physics, Collider, BoxCollider, CharacterController,
// Collision, Camera): colliders are axis-aligned boxes, rays find the nearest box, overlaps raise
// trigger and collision messages. No rigid bodies.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool isTrigger;
        /// <summary>The box's size before the object's scale.</summary>
        internal virtual Vector3 BoxSize => Vector3.one;
        /// <summary>
        /// The box follows position and scale but not rotation, and has no center offset, unlike
        /// Unity's colliders, which turn with the transform and whose BoxCollider is shifted by its
        /// center.
        /// </summary>
        internal Vector3 Min => transform.position - Vector3.Scale(BoxSize, Abs(transform.lossyScale)) / 2;
        internal Vector3 Max => transform.position + Vector3.Scale(BoxSize, Abs(transform.lossyScale)) / 2;
        static Vector3 Abs(Vector3 v) => new Vector3(Math.Abs(v.x), Math.Abs(v.y), Math.Abs(v.z));
        internal bool Holds(Vector3 p) => p.x > Min.x && p.x < Max.x && p.y > Min.y && p.y < Max.y && p.z > Min.z && p.z < Max.z;
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
        internal override Vector3 BoxSize => size;
    }

    public class CharacterController : Collider
    {
        /// <summary>
        /// A fixed 1 by 2 by 1 box, unlike Unity's CharacterController, which is a capsule sized by
        /// its height and radius.
        /// </summary>
        internal override Vector3 BoxSize => new Vector3(1, 2, 1);
        /// <summary>Moves by speed (units per second, height ignored) times deltaTime.</summary>
        public void SimpleMove(Vector3 speed) => transform.position += new Vector3(speed.x, 0, speed.z) * Time.deltaTime;
    }

    public class Collision { }

    public static class Physics
    {
        internal static readonly Dictionary<(Collider, Collider), bool> touching = new Dictionary<(Collider, Collider), bool>();

        static IEnumerable<Collider> Colliders() =>
            Engine.objects.Where(g => g.active).SelectMany(g => g.components.OfType<Collider>()).Where(c => c);

        /// <summary>The nearest box the ray enters within distance; a box holding the origin is skipped.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
        {
            hitInfo = new RaycastHit();
            float best = distance;
            foreach (var c in Colliders())
            {
                if (c.Holds(ray.origin)) continue;
                float near = 0, far = float.MaxValue;
                Vector3 min = c.Min, max = c.Max;
                bool miss = false;
                for (int i = 0; i < 3 && !miss; i++)
                {
                    if (Math.Abs(ray.direction[i]) < 1e-8f) { miss = ray.origin[i] < min[i] || ray.origin[i] > max[i]; continue; }
                    float t1 = (min[i] - ray.origin[i]) / ray.direction[i], t2 = (max[i] - ray.origin[i]) / ray.direction[i];
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                    miss = near > far;
                }
                if (!miss && near <= best)
                {
                    best = near;
                    // Only collider is set here, so point, normal and distance keep their
                    // defaults, whereas Unity fills them in for a hit.
                    hitInfo = new RaycastHit { collider = c };
                }
            }
            return hitInfo.collider != null;
        }

        public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo) =>
            Raycast(new Ray(start, end - start), out hitInfo, Vector3.Distance(start, end));

        static bool Overlap(Collider a, Collider b)
        {
            Vector3 amin = a.Min, amax = a.Max, bmin = b.Min, bmax = b.Max;
            for (int i = 0; i < 3; i++)
                if (amax[i] <= bmin[i] || bmax[i] <= amin[i]) return false;
            return true;
        }

        /// <summary>Sends OnTriggerEnter/Exit or OnCollisionEnter for the pairs that began or stopped touching.</summary>
        internal static void ContactEvents()
        {
            var all = Colliders().ToList();
            var now = new Dictionary<(Collider, Collider), bool>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                    if (all[i].gameObject != all[j].gameObject && Overlap(all[i], all[j]))
                        now[(all[i], all[j])] = all[i].isTrigger || all[j].isTrigger;
            foreach (var pair in now.Where(p => !touching.ContainsKey(p.Key)).ToList())
                Engine.SendContact(pair.Key.Item1, pair.Key.Item2, pair.Value ? "OnTriggerEnter" : "OnCollisionEnter", !pair.Value);
            // Only trigger pairs get an exit message, so OnCollisionExit and the Stay messages
            // never come from here, unlike Unity; Unity also needs a Rigidbody on one of the pair
            // before it sends any of these messages.
            foreach (var pair in touching.Where(p => !now.ContainsKey(p.Key) && p.Value).ToList())
                if (pair.Key.Item1 && pair.Key.Item2 && pair.Key.Item1.gameObject.active && pair.Key.Item2.gameObject.active)
                    Engine.SendContact(pair.Key.Item1, pair.Key.Item2, "OnTriggerExit", false);
            touching.Clear();
            foreach (var pair in now) touching[pair.Key] = pair.Value;
        }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
        public int pixelWidth => Screen.width;
        public int pixelHeight => Screen.height;

        /// <summary>The enabled camera tagged MainCamera.</summary>
        public static Camera main => (Camera)Object.FindObjectsOfType(typeof(Camera)).FirstOrDefault(c => ((Camera)c).enabled && ((Camera)c).tag == "MainCamera");

        /// <summary>A perspective ray from the camera through a pixel.</summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            float tan = (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2), aspect = (float)pixelWidth / pixelHeight;
            var local = new Vector3((2 * position.x / pixelWidth - 1) * tan * aspect, (2 * position.y / pixelHeight - 1) * tan, 1);
            return new Ray(transform.position, transform.rotation * local);
        }
    }
}
