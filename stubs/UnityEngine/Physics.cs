// Stand-in for the game engine's physics (Unity 4 API), plain: a body moves by its velocity
// (with gravity) unless kinematic, box colliders are axis-aligned boxes, raycasts test them, a
// moving body that starts to overlap a trigger sends OnTriggerEnter, and a wheel reports the rpm
// of its body's speed. No collision response.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Bounds
    {
        public Vector3 center;
        public Vector3 size;
        public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
        public Vector3 extents { get { return size * 0.5f; } }
        public Vector3 min { get { return center - extents; } }
        public Vector3 max { get { return center + extents; } }
        public bool Intersects(Bounds other)
        {
            // The strict comparisons mean that boxes which only touch do not intersect in this
            // stub, unlike Unity, whose Bounds.Intersects counts touching faces.
            return min.x < other.max.x && max.x > other.min.x && min.y < other.max.y && max.y > other.min.y
                && min.z < other.max.z && max.z > other.min.z;
        }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public float distance;
        public Collider collider;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        /// <summary>
        /// Radians per second; only z turns the body (the game is 2D).
        /// </summary>
        public Vector3 angularVelocity;
        public bool isKinematic;
        public bool useGravity = true;
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        internal virtual bool Solid { get { return true; } }
        public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
        public Rigidbody attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                {
                    Rigidbody body = t.GetComponent<Rigidbody>();
                    if (body != null)
                    {
                        return body;
                    }
                }
                return null;
            }
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
        public override Bounds bounds
        {
            get
            {
                // Rotation is ignored, so a turned box keeps its unturned extents here, while
                // Unity's collider bounds enclose the rotated box.
                Vector3 s = Vector3.Scale(size, transform.lossyScale);
                return new Bounds(transform.TransformPoint(center), new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)));
            }
        }
    }

    /// <summary>
    /// Holds its values and reports the rpm of its body's motion; it takes no part in raycasts or
    /// triggers.
    /// </summary>
    public class WheelCollider : Collider
    {
        public float motorTorque;
        public float steerAngle;
        public float radius = 0.5f;
        public float suspensionDistance = 0.1f;
        /// <summary>
        /// A wheel of this radius rolling at its body's speed along x: positive going right.
        /// </summary>
        public float rpm
        {
            get
            {
                Rigidbody body = attachedRigidbody;
                // Unity measures the wheel's own simulated spin, but this stub takes rpm from body
                // speed alone: with velocity.x 3.14 and radius 0.5 it gives about 60, and
                // motorTorque and steerAngle change nothing.
                return body == null ? 0f : body.velocity.x * 60f / (2f * Mathf.PI * radius);
            }
        }
        internal override bool Solid { get { return false; } }
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        static HashSet<long> mOverlaps = new HashSet<long>();

        static List<Collider> Colliders()
        {
            List<Collider> colliders = new List<Collider>();
            foreach (GameObject go in Host.SceneObjects())
            {
                if (go.activeInHierarchy)
                {
                    foreach (Collider c in go.GetComponents<Collider>())
                    {
                        if (c.enabled && c.Solid)
                        {
                            colliders.Add(c);
                        }
                    }
                }
            }
            return colliders;
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            // Here the mask -1 takes every layer, whereas Unity's default mask leaves out the
            // Ignore Raycast layer.
            return Raycast(origin, direction, out hitInfo, Mathf.Infinity, -1);
        }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
        {
            return Raycast(ray.origin, ray.direction, out hitInfo, distance, layerMask);
        }

        /// <summary>
        /// The nearest collider on a layer in the mask, triggers included.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask)
        {
            hitInfo = new RaycastHit();
            Vector3 dir = direction.normalized;
            float best = distance;
            bool found = false;
            foreach (Collider c in Colliders())
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0)
                {
                    continue;
                }
                float enter;
                if (Intersect(c.bounds, origin, dir, out enter) && enter <= best)
                {
                    best = enter;
                    found = true;
                    hitInfo.collider = c;
                    hitInfo.distance = enter;
                    hitInfo.point = origin + dir * enter;
                }
            }
            return found;
        }

        static bool Intersect(Bounds b, Vector3 origin, Vector3 dir, out float enter)
        {
            // Because near starts at 0, a ray whose origin lies inside a box hits it at distance
            // 0, whereas Unity does not report colliders that contain the origin.
            float near = 0f, far = float.PositiveInfinity;
            float[] o = { origin.x, origin.y, origin.z }, d = { dir.x, dir.y, dir.z };
            float[] min = { b.min.x, b.min.y, b.min.z }, max = { b.max.x, b.max.y, b.max.z };
            enter = 0f;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-8f)
                {
                    if (o[i] < min[i] || o[i] > max[i])
                    {
                        return false;
                    }
                    continue;
                }
                float t1 = (min[i] - o[i]) / d[i], t2 = (max[i] - o[i]) / d[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
                if (near > far)
                {
                    return false;
                }
            }
            enter = near;
            return true;
        }

        /// <summary>
        /// Moves the bodies, then sends OnTriggerEnter for each new overlap of a moving body's
        /// collider with another collider where one of the two is a trigger.
        /// </summary>
        internal static void Step(float dt)
        {
            List<Collider> colliders = Colliders();
            List<Rigidbody> moving = new List<Rigidbody>();
            foreach (GameObject go in Host.SceneObjects())
            {
                Rigidbody body = go.GetComponent<Rigidbody>();
                if (body != null && !body.isKinematic && go.activeInHierarchy)
                {
                    if (body.useGravity)
                    {
                        body.velocity += gravity * dt;
                    }
                    body.transform.position += body.velocity * dt;
                    body.transform.rotation = Quaternion.Euler(0, 0, body.angularVelocity.z * dt * 180f / Mathf.PI) * body.transform.rotation;
                    moving.Add(body);
                }
            }
            HashSet<long> overlaps = new HashSet<long>();
            List<Collider[]> entered = new List<Collider[]>();
            foreach (Collider a in colliders)
            {
                Rigidbody body = a.attachedRigidbody;
                if (body == null || !moving.Contains(body))
                {
                    continue;
                }
                Bounds bounds = a.bounds;
                foreach (Collider b in colliders)
                {
                    if ((a.isTrigger || b.isTrigger) && b.attachedRigidbody != body && bounds.Intersects(b.bounds))
                    {
                        long key = ((long)a.GetHashCode() << 32) ^ (uint)b.GetHashCode();
                        overlaps.Add(key);
                        if (!mOverlaps.Contains(key))
                        {
                            entered.Add(new Collider[] { a, b });
                        }
                    }
                }
            }
            mOverlaps = overlaps;
            // Only OnTriggerEnter is sent, whereas Unity also sends OnTriggerStay and
            // OnTriggerExit.
            foreach (Collider[] pair in entered)
            {
                SendTrigger(pair[0], pair[1]);
                SendTrigger(pair[1], pair[0]);
            }
        }

        static void SendTrigger(Collider self, Collider other)
        {
            if (Object.IsNull(self))
            {
                return;
            }
            foreach (MonoBehaviour script in self.gameObject.GetComponents<MonoBehaviour>())
            {
                // Disabled scripts get nothing here, unlike Unity, which sends trigger messages to
                // disabled MonoBehaviours too.
                if (script.enabled)
                {
                    Host.Send(script, "OnTriggerEnter", other);
                }
            }
        }
    }
}
