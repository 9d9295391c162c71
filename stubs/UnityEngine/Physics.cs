// Stand-in for Unity's physics and navigation, kept plain: colliders are boxes lined up with the world axes, triggers
// meet when two boxes begin to overlap, rays stop at the nearest box, a character controller just moves its transform,
// and a NavMeshAgent walks a straight line to its destination. All of it runs from the frame (Engine.onPhysics).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
        public Vector3 GetPoint(float distance) => origin + direction * distance;
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public float distance;
        public Transform transform => collider == null ? null : collider.transform;
    }


    public class Collider : Component
    {
        static Collider() { Physics.Hook(); }
        public bool enabled = true;
        public bool isTrigger;
        public Vector3 center;

        /// <summary>Half the box's size in local units.</summary>
        internal virtual Vector3 Extents => new Vector3(0.5f, 0.5f, 0.5f);

        internal bool Live => !destroyed && enabled && gameObject.activeInHierarchy;
        internal Vector3 Min => transform.TransformPoint(center) - WorldExtents;
        internal Vector3 Max => transform.TransformPoint(center) + WorldExtents;
        Vector3 WorldExtents { get { Vector3 s = transform.lossyScale, e = Extents; return new Vector3(Math.Abs(e.x * s.x), Math.Abs(e.y * s.y), Math.Abs(e.z * s.z)); } }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
        internal override Vector3 Extents => size / 2;
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
        internal override Vector3 Extents => new Vector3(radius, radius, radius);
    }

    /// <summary>Moves its transform as asked; nothing blocks it and it stays on the ground.</summary>
    public class CharacterController : Collider
    {
        public float radius = 0.5f;
        public float height = 2f;
        internal override Vector3 Extents => new Vector3(radius, height / 2, radius);


        /// <summary>A speed along the ground, for this frame; its height part is dropped, as gravity keeps the character down.</summary>
        public bool SimpleMove(Vector3 speed)
        {
            transform.position += new Vector3(speed.x, 0, speed.z) * Time.deltaTime;
            return true;
        }
    }

    public static class Physics
    {
        static bool hooked;
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        internal static void Hook()
        {
            if (hooked) return;
            hooked = true;
            Engine.onPhysics += Simulate;
        }

        /// <summary>The nearest collider the ray meets within maxDistance, triggers included; one the ray starts inside is passed through.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity)
        {
            hitInfo = new RaycastHit();
            float best = maxDistance;
            foreach (Collider c in Object.FindObjectsOfType<Collider>())
            {
                if (!c.Live || !Enter(ray, c.Min, c.Max, out float d) || d <= 0 || d > best) continue;
                best = d;
                hitInfo = new RaycastHit { collider = c, distance = d, point = ray.GetPoint(d) };
            }
            return hitInfo.collider != null;
        }


        // Where the ray enters the box (slab test); 0 when it starts inside.
        static bool Enter(Ray ray, Vector3 min, Vector3 max, out float near)
        {
            near = 0;
            float far = float.MaxValue;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(ray.direction[i]) < 1e-6f)
                {
                    if (ray.origin[i] < min[i] || ray.origin[i] > max[i]) return false;
                    continue;
                }
                float t1 = (min[i] - ray.origin[i]) / ray.direction[i], t2 = (max[i] - ray.origin[i]) / ray.direction[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
                if (near > far) return false;
            }
            return true;
        }

        static bool Overlap(Collider a, Collider b)
        {
            Vector3 amin = a.Min, amax = a.Max, bmin = b.Min, bmax = b.Max;
            return amin.x <= bmax.x && bmin.x <= amax.x && amin.y <= bmax.y && bmin.y <= amax.y && amin.z <= bmax.z && bmin.z <= amax.z;
        }

        /// <summary>One step: agents walk, then OnTriggerEnter/OnTriggerExit go to both objects of each pair, one of them a trigger, that began or stopped overlapping.</summary>
        static void Simulate(float dt)
        {
            foreach (var agent in Object.FindObjectsOfType<AI.NavMeshAgent>()) agent.Step(dt);

            Collider[] all = Object.FindObjectsOfType<Collider>().Where(c => c.Live).ToArray();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < all.Length; i++)
                for (int j = i + 1; j < all.Length; j++)
                {
                    Collider a = all[i], b = all[j];
                    if ((a.isTrigger || b.isTrigger) && !a.transform.IsChildOf(b.transform) && !b.transform.IsChildOf(a.transform) && Overlap(a, b))
                        now.Add((a, b));
                }
            foreach (var (a, b) in now.Where(p => !touching.Contains(p)).ToList()) Send(a, b, "OnTriggerEnter");
            foreach (var (a, b) in touching.Where(p => !now.Contains(p)).ToList())
                if (a.Live && b.Live) Send(a, b, "OnTriggerExit");
            touching = now;
        }

        static void Send(Collider a, Collider b, string message)
        {
            if (a.Live && b.Live) foreach (var mb in a.gameObject.GetComponents<MonoBehaviour>()) Engine.Call(mb, message, b);
            if (a.Live && b.Live) foreach (var mb in b.gameObject.GetComponents<MonoBehaviour>()) Engine.Call(mb, message, a);
        }
    }
}

namespace UnityEngine.AI
{
    public class NavMeshPath
    {
        public Vector3[] corners = new Vector3[0];
    }

    /// <summary>Walks a straight line toward its destination at its speed, turning to face the way it goes.</summary>
    public class NavMeshAgent : Behaviour
    {
        static NavMeshAgent() { Physics.Hook(); }
        public float speed = 3.5f;
        public float stoppingDistance;
        public bool isStopped;
        public bool updatePosition = true, updateRotation = true;
        public Vector3 destination { get; private set; }
        public bool hasPath { get; private set; }
        public float remainingDistance => hasPath ? Vector3.Distance(transform.position, destination) : 0f;

        /// <summary>Where the agent is; setting it puts the agent (its transform) there.</summary>
        public Vector3 nextPosition
        {
            get => transform.position;
            set => transform.position = value;
        }

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            hasPath = true;
            return true;
        }

        public bool CalculatePath(Vector3 target, NavMeshPath path)
        {
            path.corners = new[] { transform.position, target };
            return true;
        }


        internal void Step(float dt)
        {
            if (!hasPath || isStopped || remainingDistance <= stoppingDistance) return;
            Vector3 from = transform.position, to = Vector3.MoveTowards(from, destination, speed * dt), flat = new Vector3(to.x - from.x, 0, to.z - from.z);
            if (updateRotation && flat.sqrMagnitude > 0) transform.rotation = Quaternion.LookRotation(flat);
            if (updatePosition) transform.position = to;
        }
    }
}
