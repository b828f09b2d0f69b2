/*
 * Stand-in for Unity's physics, written for this project: rigidbodies move by their velocity,
 * colliders are axis-aligned boxes, and boxes that begin to overlap send OnTriggerEnter or
 * OnCollisionEnter. Not the real engine.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0,
        FreezePositionX = 2,
        FreezePositionY = 4,
        FreezePositionZ = 8,
        FreezeRotationX = 16,
        FreezeRotationY = 32,
        FreezeRotationZ = 64,
        FreezePosition = 14,
        FreezeRotation = 112,
        FreezeAll = 126
    }

    public enum ForceMode
    {
        Force = 0,
        Impulse = 1
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity, angularVelocity;
        public float mass = 1;
        public bool useGravity = true;
        public RigidbodyConstraints constraints;

        /// <summary>
        /// Setting this moves the Transform at once, while in Unity a position set through
        /// Rigidbody.position reaches the Transform only after the next physics step.
        /// </summary>
        public Vector3 position { get => transform.position; set => transform.position = value; }

        /// <summary>
        /// Moves the object at once, whereas Unity's MovePosition takes effect at the next physics
        /// step and honours interpolation.
        /// </summary>
        public void MovePosition(Vector3 position) => transform.position = position;

        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) =>
            velocity += force / mass * (mode == ForceMode.Impulse ? 1 : Time.fixedDeltaTime);

        public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force) =>
            angularVelocity += torque / mass * (mode == ForceMode.Impulse ? 1 : Time.fixedDeltaTime);

        internal void Step(float dt)
        {
            if (useGravity) velocity += Physics.gravity * dt;
            velocity = Free(velocity, 2);
            angularVelocity = Free(angularVelocity, 16);
            transform.position += velocity * dt;
            transform.rotation = Quaternion.Euler(angularVelocity * (dt / Mathf.Deg2Rad)) * transform.rotation;
        }

        // Zeroes each axis whose freeze flag (first = the x flag) is set.
        Vector3 Free(Vector3 v, int first) => new Vector3(
            Frozen(first) ? 0 : v.x, Frozen(first * 2) ? 0 : v.y, Frozen(first * 4) ? 0 : v.z);

        bool Frozen(int flag) => ((int)constraints & flag) != 0;
    }

    public class Collider : Component
    {
        public bool isTrigger;
        public bool enabled = true;

        public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);

        public Rigidbody attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                    if (t.GetComponent<Rigidbody>() is Rigidbody r) return r;
                return null;
            }
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        public override Bounds bounds => Engine.Box(transform, center, size);
    }

    public struct ContactPoint
    {
        public Vector3 normal;
    }

    public class Collision
    {
        public Collider collider;
        public ContactPoint[] contacts;
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);

        static readonly HashSet<(int, int)> ignored = new HashSet<(int, int)>();
        static HashSet<(int, int)> touching = new HashSet<(int, int)>();

        static (int, int) Key(Collider a, Collider b) => a.instanceId < b.instanceId ? (a.instanceId, b.instanceId) : (b.instanceId, a.instanceId);

        public static void IgnoreCollision(Collider a, Collider b) => ignored.Add(Key(a, b));

        static Collider[] Colliders() => Object.FindObjectsOfType<Collider>().Where(c => c.enabled).ToArray();

        static bool Overlap(Bounds a, Bounds b) =>
            a.min.x < b.max.x && b.min.x < a.max.x && a.min.y < b.max.y && b.min.y < a.max.y && a.min.z < b.max.z && b.min.z < a.max.z;

        internal static void Step(float dt)
        {
            foreach (Rigidbody r in Object.FindObjectsOfType<Rigidbody>()) r.Step(dt);

            Collider[] all = Colliders();
            var bodies = all.Select(c => c.attachedRigidbody).ToArray();
            var boxes = all.Select(c => c.bounds).ToArray();
            var now = new HashSet<(int, int)>();
            for (int i = 0; i < all.Length; i++)
                for (int j = i + 1; j < all.Length; j++)
                {
                    if ((bodies[i] == null && bodies[j] == null) || bodies[i] == (object)bodies[j] || !Overlap(boxes[i], boxes[j])) continue;
                    var key = Key(all[i], all[j]);
                    if (ignored.Contains(key)) continue;
                    now.Add(key);
                    if (touching.Contains(key)) continue;
                    if (all[i].isTrigger || all[j].isTrigger)
                    {
                        Engine.Send(all[i].gameObject, "OnTriggerEnter", all[j]);
                        Engine.Send(all[j].gameObject, "OnTriggerEnter", all[i]);
                    }
                    else
                    {
                        Vector3 n = Normal(boxes[i], boxes[j]);
                        Engine.Send(all[i].gameObject, "OnCollisionEnter", Hit(all[j], n));
                        Engine.Send(all[j].gameObject, "OnCollisionEnter", Hit(all[i], -n));
                    }
                }
            touching = now;
        }

        static Collision Hit(Collider other, Vector3 normal) =>
            new Collision { collider = other, contacts = new[] { new ContactPoint { normal = normal } } };

        // Along the axis of least overlap, pointing from b towards a.
        static Vector3 Normal(Bounds a, Bounds b)
        {
            Vector3 o = Vector3.Min(a.max, b.max) - Vector3.Max(a.min, b.min), d = a.center - b.center;
            if (o.x <= o.y && o.x <= o.z) return new Vector3(Mathf.Sign(d.x), 0, 0);
            return o.y <= o.z ? new Vector3(0, Mathf.Sign(d.y), 0) : new Vector3(0, 0, Mathf.Sign(d.z));
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = -1) =>
            Colliders().Where(c => (layerMask & (1 << c.gameObject.layer)) != 0).Where(c =>
            {
                Bounds b = c.bounds;
                Vector3 near = Vector3.Max(b.min, Vector3.Min(b.max, position)) - position;
                return Vector3.Dot(near, near) <= radius * radius;
            }).ToArray();

        // The box swept from center along direction: for a move along an axis, the box around both ends.
        public static RaycastHit[] BoxCastAll(Vector3 center, Vector3 halfExtents, Vector3 direction, Quaternion orientation, float maxDistance)
        {
            // The orientation argument is ignored, so the swept box is always axis-aligned, while
            // Unity rotates the box by it.
            Vector3 end = center + direction * maxDistance;
            Vector3 min = Vector3.Min(center, end) - halfExtents, max = Vector3.Max(center, end) + halfExtents;
            var swept = new Bounds((min + max) / 2, max - min);
            return Colliders().Where(c => Overlap(swept, c.bounds)).Select(c => new RaycastHit { collider = c }).ToArray();
        }
    }
}
