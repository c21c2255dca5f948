// Stand-in for the Unity engine: plain 2D physics. Axis-aligned shapes (box, circle, edge as its bounds),
// gravity and velocity, dynamic bodies stopped by solid colliders without a body, trigger and collision
// messages for pairs where at least one collider has a Rigidbody2D.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity { get; set; }
        /// <summary>
        /// AddForce never checks this flag, so a kinematic body still gains velocity from forces in
        /// this stub, whereas Unity ignores forces on kinematic bodies. Step still moves such a
        /// body by its velocity but skips gravity and pushing out.
        /// </summary>
        public bool isKinematic { get; set; }
        public float mass { get; set; } = 1;
        public float gravityScale { get; set; } = 1;

        /// <summary>A force over one fixed step: velocity += force / mass * fixedDeltaTime.</summary>
        public void AddForce(Vector2 force) { velocity = velocity + force / mass * Time.fixedDeltaTime; }
    }

    public abstract class Collider2D : Behaviour
    {
        public Vector2 offset { get; set; }
        public bool isTrigger { get; set; }

        /// <summary>The Rigidbody2D on this object or the nearest parent with one.</summary>
        public Rigidbody2D attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                {
                    Rigidbody2D body = t.GetComponent<Rigidbody2D>();
                    if (body != null) return body;
                }
                return null;
            }
        }

        /// <summary>The shape's box in world space; z is the object's z with no depth.</summary>
        public Bounds bounds
        {
            get
            {
                Vector2 c = Center, h = Half;
                return new Bounds(new Vector3(c.x, c.y, transform.position.z), new Vector3(h.x * 2, h.y * 2, 0));
            }
        }

        // Shape in local space (offset included), placed at the position and scaled by the world scale.
        internal virtual Vector2 LocalCenter { get { return offset; } }
        internal abstract Vector2 LocalHalf(Vector3 scale);
        internal Vector2 Center
        {
            get
            {
                Vector3 p = transform.position, s = transform.lossyScale;
                return new Vector2(p.x + s.x * LocalCenter.x, p.y + s.y * LocalCenter.y);
            }
        }
        internal Vector2 Half { get { return LocalHalf(transform.lossyScale); } }
        internal bool Live { get { return isActiveAndEnabled && gameObject.InScene; } }

        internal virtual bool Contains(Vector2 p)
        {
            Vector2 c = Center, h = Half;
            return Math.Abs(p.x - c.x) <= h.x && Math.Abs(p.y - c.y) <= h.y;
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = new Vector2(1, 1);
        internal override Vector2 LocalHalf(Vector3 s) { return new Vector2(Math.Abs(s.x * size.x) / 2, Math.Abs(s.y * size.y) / 2); }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius { get; set; } = 0.5f;
        internal float WorldRadius { get { Vector3 s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y)); } }
        internal override Vector2 LocalHalf(Vector3 s) { float r = WorldRadius; return new Vector2(r, r); }
        internal override bool Contains(Vector2 p) { return (p - Center).magnitude <= WorldRadius; }
    }

    /// <summary>Treated as the box around its points: a thin box.</summary>
    public class EdgeCollider2D : Collider2D
    {
        public Vector2[] points { get; set; } = { new Vector2(-0.5f, 0), new Vector2(0.5f, 0) };

        void Extent(out Vector2 min, out Vector2 max)
        {
            min = max = points[0];
            foreach (Vector2 p in points)
            {
                min = new Vector2(Math.Min(min.x, p.x), Math.Min(min.y, p.y));
                max = new Vector2(Math.Max(max.x, p.x), Math.Max(max.y, p.y));
            }
        }
        internal override Vector2 LocalCenter { get { Extent(out Vector2 min, out Vector2 max); return offset + (min + max) / 2; } }
        internal override Vector2 LocalHalf(Vector3 s)
        {
            Extent(out Vector2 min, out Vector2 max);
            return new Vector2(Math.Abs(s.x * (max.x - min.x)) / 2, Math.Abs(s.y * (max.y - min.y)) / 2);
        }
    }

    public struct ContactPoint2D
    {
        public Vector2 point { get; internal set; }
    }

    public class Collision2D
    {
        internal Collision2D(Collider2D other, Vector2 contact)
        {
            collider = other;
            contacts = new[] { new ContactPoint2D { point = contact } };
        }
        /// <summary>The other collider.</summary>
        public Collider2D collider { get; private set; }
        public ContactPoint2D[] contacts { get; private set; }
    }

    public static class Physics2D
    {
        static readonly Vector2 gravity = new Vector2(0, -9.81f);
        const float ContactOffset = 0.01f;   // solid shapes this close count as touching
        internal static HashSet<(Collider2D, Collider2D)> pairs = new HashSet<(Collider2D, Collider2D)>();

        static List<Collider2D> LiveColliders()
        {
            var list = new List<Collider2D>();
            foreach (Component c in World.components)
                if (c is Collider2D && ((Collider2D)c).Live) list.Add((Collider2D)c);
            return list;
        }

        /// <summary>The front-most (lowest z, then latest created) live collider containing the point.</summary>
        public static Collider2D OverlapPoint(Vector2 point)
        {
            Collider2D best = null;
            foreach (Collider2D c in LiveColliders())
                if (c.Contains(point) && (best == null || c.transform.position.z <= best.transform.position.z)) best = c;
            return best;
        }

        internal static void Step()
        {
            float dt = Time.fixedDeltaTime;
            List<Collider2D> colliders = LiveColliders();
            var bodies = new List<Rigidbody2D>();
            foreach (Component c in World.components)
                if (c is Rigidbody2D && c.gameObject.InScene && c.gameObject.activeInHierarchy) bodies.Add((Rigidbody2D)c);

            foreach (Rigidbody2D body in bodies)
            {
                if (!body.isKinematic) body.velocity = body.velocity + gravity * (body.gravityScale * dt);
                body.transform.position = body.transform.position + (Vector3)(body.velocity * dt);
            }
            var bodyOf = new List<Rigidbody2D>();
            foreach (Collider2D c in colliders) bodyOf.Add(c.attachedRigidbody);
            for (int i = 0; i < colliders.Count; i++)
            {
                if (bodyOf[i] == null || bodyOf[i].isKinematic || colliders[i].isTrigger) continue;
                for (int j = 0; j < colliders.Count; j++)
                    if (bodyOf[j] == null && !colliders[j].isTrigger) PushOut(bodyOf[i], colliders[i], colliders[j]);
            }

            var now = new HashSet<(Collider2D, Collider2D)>();
            var messages = new List<Action>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    // A kinematic body touching a collider without a body still gets
                    // OnCollisionEnter2D and OnCollisionExit2D here, whereas Unity by default
                    // reports no collision messages between kinematic and static colliders.
                    if ((bodyOf[i] == null && bodyOf[j] == null) || ReferenceEquals(bodyOf[i], bodyOf[j])) continue;
                    bool trigger = a.isTrigger || b.isTrigger;
                    if (Separation(a, b, out Vector2 contact) > (trigger ? 0 : ContactOffset)) continue;
                    now.Add((a, b));
                    if (pairs.Contains((a, b))) continue;
                    if (trigger) messages.Add(() => { Send(a, "OnTriggerEnter2D", b); Send(b, "OnTriggerEnter2D", a); });
                    else messages.Add(() => { Send(a, "OnCollisionEnter2D", new Collision2D(b, contact)); Send(b, "OnCollisionEnter2D", new Collision2D(a, contact)); });
                }
            // Only collision exits are sent, and only while both colliders are still live. A
            // trigger pair that separates gets no OnTriggerExit2D, and disabling or destroying a
            // collider sends no exit, whereas Unity sends OnTriggerExit2D and by default sends
            // exits on disable. No Stay messages are sent at all.
            foreach (var (a, b) in pairs)
            {
                if (now.Contains((a, b)) || !a.Live || !b.Live || a.isTrigger || b.isTrigger) continue;
                Separation(a, b, out Vector2 contact);
                messages.Add(() => { Send(a, "OnCollisionExit2D", new Collision2D(b, contact)); Send(b, "OnCollisionExit2D", new Collision2D(a, contact)); });
            }
            pairs = now;
            foreach (Action send in messages) send();
        }

        static void Send(Collider2D to, string message, object argument) { Messages.Broadcast(to.gameObject, message, argument); }

        // Moves the body out of the wall along the axis of least overlap and stops it on that axis.
        static void PushOut(Rigidbody2D body, Collider2D own, Collider2D wall)
        {
            Vector2 ca = own.Center, ha = own.Half, cb = wall.Center, hb = wall.Half;
            float ox = ha.x + hb.x - Math.Abs(ca.x - cb.x), oy = ha.y + hb.y - Math.Abs(ca.y - cb.y);
            if (ox <= 0 || oy <= 0) return;
            Vector3 p = body.transform.position;
            Vector2 v = body.velocity;
            if (ox < oy) { p.x += ca.x >= cb.x ? ox : -ox; v.x = 0; }
            else { p.y += ca.y >= cb.y ? oy : -oy; v.y = 0; }
            body.transform.position = p;
            body.velocity = v;
        }

        // Distance between the shapes (negative when they overlap) and a point where they meet.
        static float Separation(Collider2D a, Collider2D b, out Vector2 contact)
        {
            CircleCollider2D circleA = a as CircleCollider2D, circleB = b as CircleCollider2D;
            if (circleA != null && circleB != null)
            {
                Vector2 d = circleB.Center - circleA.Center;
                Vector2 dir = d.magnitude > 0 ? d / d.magnitude : new Vector2(1, 0);
                contact = (circleA.Center + dir * circleA.WorldRadius + circleB.Center - dir * circleB.WorldRadius) / 2;
                return d.magnitude - circleA.WorldRadius - circleB.WorldRadius;
            }
            if (circleA != null || circleB != null)
            {
                CircleCollider2D circle = circleA ?? circleB;
                Collider2D box = circleA != null ? b : a;
                Vector2 c = circle.Center, bc = box.Center, h = box.Half;
                contact = new Vector2(Math.Clamp(c.x, bc.x - h.x, bc.x + h.x), Math.Clamp(c.y, bc.y - h.y, bc.y + h.y));
                return (c - contact).magnitude - circle.WorldRadius;
            }
            Vector2 c1 = a.Center, h1 = a.Half, c2 = b.Center, h2 = b.Half;
            float loX = Math.Max(c1.x - h1.x, c2.x - h2.x), hiX = Math.Min(c1.x + h1.x, c2.x + h2.x);
            float loY = Math.Max(c1.y - h1.y, c2.y - h2.y), hiY = Math.Min(c1.y + h1.y, c2.y + h2.y);
            contact = new Vector2((loX + hiX) / 2, (loY + hiY) / 2);
            return Math.Max(loX - hiX, loY - hiY);
        }
    }
}
