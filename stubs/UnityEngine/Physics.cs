// Stand-in for the Unity engine (UnityEngine): colliders on axis-aligned boxes, the character controller,
// raycasts and the physics messages.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
        // World box: position + center, +- size/2 (no rotation or scale).
        public override Bounds bounds { get { return new Bounds(transform.position + center, size); } }
    }

    public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

    public class CharacterController : Collider
    {
        [System.NonSerialized] List<Collider> touching = new List<Collider>();
        // Unity's default skin width: the gap kept between the controller and what it stands on.
        const float Skin = 0.08f;

        public float height { get; set; } = 2f;
        public float radius { get; set; } = 0.5f;
        public Vector3 center { get; set; }
        public Vector3 velocity { get; private set; }
        public override Bounds bounds
        {
            get { return new Bounds(transform.position + center, new Vector3(radius * 2, height, radius * 2)); }
        }

        // Moves the transform; lands on the top of a solid box it falls onto, reports every solid box it
        // touches, then sends OnTriggerEnter for the triggers it newly overlaps. Nothing blocks sideways.
        public CollisionFlags Move(Vector3 motion)
        {
            Transform t = transform;
            Vector3 start = t.position;
            float oldBottom = bounds.min.y;
            t.position = start + motion;
            CollisionFlags flags = CollisionFlags.None;
            List<BoxCollider> boxes = new List<BoxCollider>(Engine.boxes);
            foreach (BoxCollider box in boxes)
            {
                if (box.isTrigger || !Physics.Usable(box) || ReferenceEquals(box.gameObject, gameObject)) continue;
                Bounds b = box.bounds, me = bounds;
                if (oldBottom >= b.max.y - 1e-4f && Physics.OverlapsAcross(me, b) && me.min.y < b.max.y + Skin)
                {
                    // Rests a skin width above what it stands on, as Unity's controller does; sinking
                    // into the top is a landing.
                    t.position += new Vector3(0, b.max.y + Skin - me.min.y, 0);
                    if (me.min.y >= b.max.y) continue;
                    flags |= CollisionFlags.Below;
                }
                else if (Physics.Overlaps(me, b)) flags |= CollisionFlags.Sides;
                else continue;
                Engine.SendToAll(gameObject, "OnControllerColliderHit", new ControllerColliderHit(box));
            }
            float dt = Time.deltaTime;
            velocity = dt > 0 ? (t.position - start) / dt : Vector3.zero;

            List<Collider> now = new List<Collider>();
            foreach (BoxCollider box in boxes)
                if (box.isTrigger && Physics.Usable(box) && !ReferenceEquals(box.gameObject, gameObject) && Physics.Overlaps(bounds, box.bounds))
                    now.Add(box);
            List<Collider> before = touching;
            touching = now;
            foreach (Collider trigger in now)
            {
                if (before.Contains(trigger)) continue;
                Engine.SendToAll(trigger.gameObject, "OnTriggerEnter", this);
                Engine.SendToAll(gameObject, "OnTriggerEnter", trigger);
            }
            return flags;
        }
    }

    public class ControllerColliderHit
    {
        internal ControllerColliderHit(Collider collider) { this.collider = collider; }
        public Collider collider { get; }
        public GameObject gameObject { get { return collider.gameObject; } }
    }

    public class Collision
    {
        public GameObject gameObject { get; internal set; }
    }

    public class Rigidbody : Component { }

    public static class Physics
    {
        internal static bool Usable(Collider c) { return !c.destroyed && c.enabled && c.gameObject.Live; }

        // Strict overlap on all three axes: touching faces do not count.
        internal static bool Overlaps(Bounds a, Bounds b)
        {
            Vector3 amin = a.min, amax = a.max, bmin = b.min, bmax = b.max;
            return amin.x < bmax.x && amax.x > bmin.x && amin.y < bmax.y && amax.y > bmin.y && amin.z < bmax.z && amax.z > bmin.z;
        }

        // Overlap across the ground plane (x and z) only.
        internal static bool OverlapsAcross(Bounds a, Bounds b)
        {
            Vector3 amin = a.min, amax = a.max, bmin = b.min, bmax = b.max;
            return amin.x < bmax.x && amax.x > bmin.x && amin.z < bmax.z && amax.z > bmin.z;
        }

        // Tests the solid boxes of active objects; a box holding the ray's origin is ignored.
        public static bool Raycast(Ray ray, float maxDistance)
        {
            Vector3 o = ray.origin, d = ray.direction;
            foreach (BoxCollider box in Engine.boxes)
            {
                if (box.isTrigger || !Usable(box)) continue;
                Bounds b = box.bounds;
                Vector3 min = b.min, max = b.max;
                if (o.x > min.x && o.x < max.x && o.y > min.y && o.y < max.y && o.z > min.z && o.z < max.z) continue;
                double tmin = double.NegativeInfinity, tmax = double.PositiveInfinity;
                if (!Slab(o.x, d.x, min.x, max.x, ref tmin, ref tmax)) continue;
                if (!Slab(o.y, d.y, min.y, max.y, ref tmin, ref tmax)) continue;
                if (!Slab(o.z, d.z, min.z, max.z, ref tmin, ref tmax)) continue;
                if (tmin <= tmax && tmin >= -1e-6 && tmin <= maxDistance) return true;
            }
            return false;
        }

        static bool Slab(float o, float d, float min, float max, ref double tmin, ref double tmax)
        {
            if (System.Math.Abs(d) < 1e-12) return o >= min && o <= max;
            double t1 = (min - o) / (double)d, t2 = (max - o) / (double)d;
            tmin = System.Math.Max(tmin, System.Math.Min(t1, t2));
            tmax = System.Math.Min(tmax, System.Math.Max(t1, t2));
            return true;
        }
    }
}
