// Stand-in for the Unity engine's physics (UnityEngine), written for this game, plain: bodies
// integrate their forces with gravity, boxes are axis-aligned, triggers and solid boxes send their
// messages, and a ray hits the nearest solid box it enters. Only the members the game calls.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum RigidbodyInterpolation
    {
        None,
        Interpolate,
        Extrapolate
    }

    public class Rigidbody : Component
    {
        public float mass = 1f;
        public float angularDrag = 0.05f;
        public Vector3 velocity;
        public Vector3 angularVelocity;
        /// <summary>
        /// Only stored: integration never reads it, where Unity applies forces and spin about this
        /// point.
        /// </summary>
        public Vector3 centerOfMass;
        /// <summary>
        /// Only stored; positions are not smoothed between steps, unlike Unity.
        /// </summary>
        public RigidbodyInterpolation interpolation;
        internal Vector3 force;
        internal Vector3 torque;

        public void AddForce(Vector3 f)
        {
            force += f;
        }

        // Acts as AddForce: the plain stand-in turns bodies only through AddTorque.
        public void AddForceAtPosition(Vector3 f, Vector3 position)
        {
            force += f;
        }

        public void AddTorque(Vector3 t)
        {
            torque += t;
        }

        internal void Integrate(float dt)
        {
            velocity += (force / mass + Physics.gravity) * dt;
            BoxCollider box = GetComponent<BoxCollider>();
            Vector3 size = box != null ? box.size : Vector3.one;
            // Inertia of a solid box about each of its local axes.
            Vector3 inertia = new Vector3(size.y * size.y + size.z * size.z, size.x * size.x + size.z * size.z, size.x * size.x + size.y * size.y) * (mass / 12f);
            Quaternion rotation = transform.rotation;
            Vector3 local = Quaternion.Inverse(rotation) * torque;
            angularVelocity += rotation * new Vector3(local.x / inertia.x, local.y / inertia.y, local.z / inertia.z) * dt;
            angularVelocity = angularVelocity * (1f / (1f + angularDrag * dt));
            transform.position += velocity * dt;
            float speed = angularVelocity.magnitude;
            if (speed > 0f) transform.rotation = Quaternion.AngleAxis(speed * dt * Mathf.Rad2Deg, angularVelocity / speed) * rotation;
            force = Vector3.zero;
            torque = Vector3.zero;
        }
    }

    public class Collider : Component
    {
        public bool isTrigger;
        public bool enabled = true;

        public virtual Bounds bounds
        {
            get { return new Bounds(transform.position, Vector3.zero); }
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        // Axis-aligned around the object's position.
        public override Bounds bounds
        {
            // The box ignores the object's rotation, where Unity's box collider turns with its
            // transform.
            get { return new Bounds(transform.position + center, size); }
        }
    }

    public struct ContactPoint
    {
        public Vector3 point;
        public Vector3 normal;
    }

    public class Collision
    {
        public GameObject gameObject;
        public Collider collider;
        public ContactPoint[] contacts;
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public float distance;
        public Collider collider;

        public Transform transform
        {
            get { return collider.transform; }
        }
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);
        private static HashSet<(Collider, Collider)> triggerPairs = new HashSet<(Collider, Collider)>();

        internal static void Reset()
        {
            gravity = new Vector3(0f, -9.81f, 0f);
            triggerPairs = new HashSet<(Collider, Collider)>();
        }

        private static List<Collider> Colliders()
        {
            List<Collider> found = new List<Collider>();
            foreach (GameObject go in Engine.Objects())
            {
                if (!go.activeInHierarchy) continue;
                foreach (Component c in go.components)
                {
                    Collider collider = c as Collider;
                    if (collider != null && collider.enabled && !collider.destroyed) found.Add(collider);
                }
            }
            return found;
        }

        // Moves every body, then sends trigger messages (Enter on the first step, Stay on every
        // step) and stops a body that newly overlaps a solid box, with OnCollisionEnter to both.
        internal static void Step(float dt)
        {
            HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
            List<Collider> colliders = Colliders();
            foreach (GameObject go in Engine.Objects())
            {
                Rigidbody body = go.GetComponent<Rigidbody>();
                if (body == null || !go.activeInHierarchy) continue;
                Vector3 before = body.transform.position;
                body.Integrate(dt);
                Vector3 moved = body.transform.position - before;
                foreach (Collider own in colliders)
                {
                    if (own.gameObject != go) continue;
                    foreach (Collider other in colliders)
                    {
                        if (other.gameObject == go || own.destroyed || other.destroyed || !other.gameObject.activeInHierarchy) continue;
                        Bounds ownBounds = own.bounds;
                        if (!ownBounds.Intersects(other.bounds)) continue;
                        if (own.isTrigger || other.isTrigger)
                        {
                            touching.Add((own, other));
                            if (!triggerPairs.Contains((own, other)))
                            {
                                Engine.SendToObject(go, "OnTriggerEnter", other);
                                Engine.SendToObject(other.gameObject, "OnTriggerEnter", own);
                            }
                            Engine.SendToObject(go, "OnTriggerStay", other);
                            Engine.SendToObject(other.gameObject, "OnTriggerStay", own);
                            continue;
                        }
                        Bounds previous = new Bounds(ownBounds.center - moved, ownBounds.size);
                        if (previous.Intersects(other.bounds)) continue;
                        Collide(body, own, other, previous);
                        moved = Vector3.zero;
                    }
                }
            }
            // Pairs that stop touching are dropped without an OnTriggerExit message, which Unity
            // would send.
            triggerPairs = touching;
        }

        private static void Collide(Rigidbody body, Collider own, Collider other, Bounds previous)
        {
            Bounds wall = other.bounds;
            Vector3 centre = own.bounds.center;
            Vector3 point = new Vector3(Mathf.Clamp(centre.x, wall.min.x, wall.max.x), Mathf.Clamp(centre.y, wall.min.y, wall.max.y), Mathf.Clamp(centre.z, wall.min.z, wall.max.z));
            // The normal points from the box towards the body, along the axis it came in on.
            Vector3 normal;
            if (previous.max.x < wall.min.x) normal = Vector3.left;
            else if (previous.min.x > wall.max.x) normal = Vector3.right;
            else if (previous.max.z < wall.min.z) normal = Vector3.back;
            else if (previous.min.z > wall.max.z) normal = Vector3.forward;
            else if (previous.max.y < wall.min.y) normal = Vector3.down;
            else normal = Vector3.up;
            body.transform.position = body.transform.position - (own.bounds.center - previous.center);
            // The body stops dead, where Unity's solver keeps the sliding part of the motion and
            // applies friction and bounce; no OnCollisionStay or OnCollisionExit follows here.
            body.velocity = Vector3.zero;
            body.angularVelocity = Vector3.zero;
            Engine.SendToObject(own.gameObject, "OnCollisionEnter", new Collision { gameObject = other.gameObject, collider = other, contacts = new[] { new ContactPoint { point = point, normal = normal } } });
            Engine.SendToObject(other.gameObject, "OnCollisionEnter", new Collision { gameObject = own.gameObject, collider = own, contacts = new[] { new ContactPoint { point = point, normal = -normal } } });
        }

        // The nearest solid box that the ray enters; a box the ray starts in is not hit.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit)
        {
            hit = new RaycastHit();
            Vector3 dir = direction.normalized;
            float best = float.MaxValue;
            foreach (Collider collider in Colliders())
            {
                // Triggers are skipped, where Unity's ray hits them by default.
                if (collider.isTrigger) continue;
                Bounds box = collider.bounds;
                if (box.Contains(origin)) continue;
                float near = 0f, far = float.MaxValue;
                if (!Slab(origin.x, dir.x, box.min.x, box.max.x, ref near, ref far)) continue;
                if (!Slab(origin.y, dir.y, box.min.y, box.max.y, ref near, ref far)) continue;
                if (!Slab(origin.z, dir.z, box.min.z, box.max.z, ref near, ref far)) continue;
                if (near < best)
                {
                    best = near;
                    hit = new RaycastHit { point = origin + dir * near, distance = near, collider = collider };
                }
            }
            return hit.collider != null;
        }

        private static bool Slab(float origin, float dir, float min, float max, ref float near, ref float far)
        {
            if (Math.Abs(dir) < 1e-8f) return origin >= min && origin <= max;
            float t1 = (min - origin) / dir, t2 = (max - origin) / dir;
            near = Math.Max(near, Math.Min(t1, t2));
            far = Math.Min(far, Math.Max(t1, t2));
            return near <= far;
        }
    }
}
