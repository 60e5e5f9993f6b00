// A plain stand-in for the Unity engine: 2D bodies, box overlaps and particle hits, with no push-back.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Unity's RigidbodyType2D also has Kinematic, and there Static is 2, not 1 as here.
    /// </summary>
    public enum RigidbodyType2D
    {
        Dynamic,
        Static
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public RigidbodyType2D bodyType;
        internal Vector2 force;

        // Collected until the next physics step adds it to the velocity.
        public void AddForce(Vector2 force)
        {
            this.force += force;
        }
    }

    public abstract class Collider2D : Behaviour
    {
        public bool isTrigger;

        internal abstract Vector2 size2D { get; }

        // Half the box: size times scale, no rotation.
        internal Vector2 half => new Vector2(size2D.x * System.Math.Abs(transform.localScale.x) / 2, size2D.y * System.Math.Abs(transform.localScale.y) / 2);

        internal bool Contains(Vector3 point)
        {
            Vector2 extent = half;
            return System.Math.Abs(point.x - transform.position.x) <= extent.x && System.Math.Abs(point.y - transform.position.y) <= extent.y;
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        internal override Vector2 size2D => size;
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        /// <summary>
        /// A circle is handled as its bounding square here, both in the overlap test and in
        /// Contains, whereas Unity tests the round shape.
        /// </summary>
        internal override Vector2 size2D => new Vector2(2 * radius, 2 * radius);
    }

    public class Collision2D
    {
        public GameObject gameObject { get; }

        internal Collision2D(GameObject other)
        {
            gameObject = other;
        }
    }

    internal static class Physics2D
    {
        static HashSet<(int, int)> s_Touching = new HashSet<(int, int)>();

        // One step: bodies move by velocity, then overlapping colliders get their messages.
        internal static void Simulate()
        {
            GameObject[] objects = Engine.scene.Where(o => o.active).ToArray();
            foreach (GameObject obj in objects)
            {
                Rigidbody2D body = obj.GetComponent<Rigidbody2D>();
                if (body is null)
                {
                    continue;
                }
                if (body.bodyType != RigidbodyType2D.Static)
                {
                    // No gravity or mass is applied here. In Unity a dynamic body falls under
                    // gravity by default, and an added force is divided by the body's mass.
                    body.velocity += body.force * Time.deltaTime;
                    obj.transform.position += (Vector3)(body.velocity * Time.deltaTime);
                }
                body.force = Vector2.zero;
            }
            Collider2D[] colliders = objects.SelectMany(o => o.components.OfType<Collider2D>()).Where(c => c.enabled).ToArray();
            bool[] hasBody = colliders.Select(c => c.GetComponent<Rigidbody2D>() is not null).ToArray();
            Vector2[] centre = colliders.Select(c => (Vector2)c.transform.position).ToArray();
            Vector2[] half = colliders.Select(c => c.half).ToArray();
            HashSet<(int, int)> touching = new HashSet<(int, int)>();
            for (int i = 0; i < colliders.Length; i++)
            {
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    Collider2D a = colliders[i];
                    Collider2D b = colliders[j];
                    if (ReferenceEquals(a.gameObject, b.gameObject) || !(hasBody[i] || hasBody[j]) || System.Math.Abs(centre[i].x - centre[j].x) >= half[i].x + half[j].x || System.Math.Abs(centre[i].y - centre[j].y) >= half[i].y + half[j].y)
                    {
                        continue;
                    }
                    (int, int) pair = a.id < b.id ? (a.id, b.id) : (b.id, a.id);
                    touching.Add(pair);
                    bool enter = !s_Touching.Contains(pair);
                    // Unity also sends exit messages and OnCollisionStay2D, but this stub never
                    // does. A pair that stops touching just drops out of the set.
                    if (a.isTrigger || b.isTrigger)
                    {
                        if (enter)
                        {
                            Engine.Send(a.gameObject, "OnTriggerEnter2D", b);
                            Engine.Send(b.gameObject, "OnTriggerEnter2D", a);
                        }
                        Engine.Send(a.gameObject, "OnTriggerStay2D", b);
                        Engine.Send(b.gameObject, "OnTriggerStay2D", a);
                    }
                    else if (enter)
                    {
                        Engine.Send(a.gameObject, "OnCollisionEnter2D", new Collision2D(b.gameObject));
                        Engine.Send(b.gameObject, "OnCollisionEnter2D", new Collision2D(a.gameObject));
                    }
                }
            }
            s_Touching = touching;
        }
    }

    public class ParticleSystem : Component
    {
        // How far a particle flies; set by the host.
        public float range;

        // Each particle flies along the heading; the first non-trigger collider on its line is hit.
        public void Emit(int count)
        {
            double heading = transform.rotation.eulerAngles.z * System.Math.PI / 180;
            Vector3 direction = new Vector3((float)System.Math.Cos(heading), (float)System.Math.Sin(heading));
            for (float distance = 0; distance <= range; distance += 0.25f)
            {
                Vector3 point = transform.position + direction * distance;
                foreach (GameObject obj in Engine.scene.ToArray())
                {
                    if (obj.active && obj.components.OfType<Collider2D>().Any(c => c.enabled && !c.isTrigger && c.Contains(point)))
                    {
                        for (int i = 0; i < count; i++)
                        {
                            Engine.Send(obj, "OnParticleCollision", gameObject);
                        }
                        return;
                    }
                }
            }
        }
    }
}
