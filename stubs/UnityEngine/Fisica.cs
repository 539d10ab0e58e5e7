// Stand-in for Unity's physics, kept plain: bodies fall and move, axis-aligned boxes push them out of
// static colliders, and the collision and trigger messages go to the scripts of both objects.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask m) => m.value;
        public static implicit operator LayerMask(int v) => new LayerMask { value = v };
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1f, gravityScale = 1f, drag;
        public bool isKinematic;
        Vector2? destino;

        public Vector2 position
        {
            get => transform.position;
            set => transform.position = new Vector3(value.x, value.y, transform.position.z);
        }

        public void AddForce(Vector2 fuerza) { if (!isKinematic) velocity += fuerza * Time.fixedDeltaTime / mass; }
        public void MovePosition(Vector2 p) => destino = p;

        internal void Mover()
        {
            if (destino != null) { position = destino.Value; destino = null; return; }
            // Gravity here is a fixed 9.81 downward times gravityScale, while Unity takes it from
            // Physics2D.gravity, which scripts can change.
            if (!isKinematic) velocity.y -= 9.81f * gravityScale * Time.fixedDeltaTime;
            velocity *= 1f / (1f + drag * Time.fixedDeltaTime);
            position += velocity * Time.fixedDeltaTime;
        }
    }

    public class Collision2D
    {
        public Collider2D collider;
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
    }

    public abstract class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;
        internal abstract Vector2 Medio { get; }
        internal Vector2 Centro => transform.TransformPoint(offset);
        internal Vector2 Min => Centro - Medio;
        internal Vector2 Max => Centro + Medio;
        internal bool Toca(Collider2D o, float margen) =>
            Min.x < o.Max.x + margen && o.Min.x < Max.x + margen && Min.y < o.Max.y + margen && o.Min.y < Max.y + margen;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        /// <summary>
        /// The box ignores the object's rotation and stays axis-aligned, unlike Unity, which turns
        /// a box collider with its transform.
        /// </summary>
        internal override Vector2 Medio => new Vector2(Math.Abs(transform.Escala.x) * size.x / 2, Math.Abs(transform.Escala.y) * size.y / 2);
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        /// <summary>
        /// A circle is treated as its bounding square, so it touches other colliders at the corners
        /// where Unity's round collider would not.
        /// </summary>
        internal override Vector2 Medio { get { float r = radius * Math.Max(Math.Abs(transform.Escala.x), Math.Abs(transform.Escala.y)); return new Vector2(r, r); } }
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
        internal float Radio => radius * Math.Max(Math.Abs(transform.Escala.x), Math.Max(Math.Abs(transform.Escala.y), Math.Abs(transform.Escala.z)));
    }

    public static class Physics2D
    {
        /// <summary>
        /// The angle is ignored here, unlike Unity, which rotates the box it tests.
        /// </summary>
        public static Collider2D[] OverlapBoxAll(Vector2 punto, Vector2 tamano, float angulo, int capas = -1) =>
            Zona(punto - tamano / 2, punto + tamano / 2, capas);

        public static Collider2D[] OverlapAreaAll(Vector2 a, Vector2 b, int capas = -1) =>
            Zona(new Vector2(Math.Min(a.x, b.x), Math.Min(a.y, b.y)), new Vector2(Math.Max(a.x, b.x), Math.Max(a.y, b.y)), capas);

        static Collider2D[] Zona(Vector2 min, Vector2 max, int capas) => Fisica.Colisionadores().Where(c =>
            (capas & (1 << c.gameObject.layer)) != 0 && c.Min.x <= max.x && min.x <= c.Max.x && c.Min.y <= max.y && min.y <= c.Max.y).ToArray();
    }

    static class Fisica
    {
        internal static HashSet<(Component, Component)> contactos = new HashSet<(Component, Component)>();

        internal static Collider2D[] Colisionadores() =>
            Motor.Componentes<Collider2D>().Where(c => c.enabled).ToArray();

        internal static void Paso()
        {
            Collider2D[] todos = Colisionadores();
            // Whether each collider's object has a body, looked up once a step.
            bool[] cuerpo = todos.Select(c => c.GetComponent<Rigidbody2D>() != null).ToArray();
            Collider2D[] fijos = todos.Where((c, i) => !c.isTrigger && !cuerpo[i]).ToArray();
            // Only static colliders push bodies out. Two objects that both have a Rigidbody2D pass
            // through each other and only get messages, while Unity also resolves those contacts.
            foreach (Rigidbody2D rb in Motor.Componentes<Rigidbody2D>())
            {
                rb.Mover();
                if (rb.isKinematic) continue;
                foreach (Collider2D c in todos.Where(c => c.gameObject == rb.gameObject && !c.isTrigger))
                    foreach (Collider2D f in fijos.Where(f => f.Toca(c, 0)))
                        Empujar(rb, c, f);
            }

            var ahora = new HashSet<(Component, Component)>();
            var mensajes = new List<(GameObject, string, object)>();
            for (int i = 0; i < todos.Length; i++)
                for (int j = i + 1; j < todos.Length; j++)
                {
                    Collider2D a = todos[i], b = todos[j];
                    if (a.gameObject == b.gameObject || !(cuerpo[i] || cuerpo[j]) || !a.Toca(b, a.isTrigger || b.isTrigger ? 0 : 0.02f)) continue;
                    ahora.Add((a, b));
                    bool nuevo = !contactos.Contains((a, b));
                    if (a.isTrigger || b.isTrigger)
                    {
                        string m = nuevo ? "OnTriggerEnter2D" : "OnTriggerStay2D";
                        mensajes.Add((a.gameObject, m, b));
                        mensajes.Add((b.gameObject, m, a));
                    }
                    else
                    {
                        string m = nuevo ? "OnCollisionEnter2D" : "OnCollisionStay2D";
                        mensajes.Add((a.gameObject, m, new Collision2D { collider = b }));
                        mensajes.Add((b.gameObject, m, new Collision2D { collider = a }));
                    }
                }

            // 3D triggers, between spheres.
            SphereCollider[] esferas = Motor.Componentes<SphereCollider>();
            foreach (SphereCollider a in esferas)
                foreach (SphereCollider b in esferas)
                    if (a != b && a.isTrigger && a.gameObject != b.gameObject
                        && Vector3.Distance(a.transform.position, b.transform.position) < a.Radio + b.Radio)
                    {
                        ahora.Add((a, b));
                        if (!contactos.Contains((a, b)))
                        {
                            mensajes.Add((a.gameObject, "OnTriggerEnter", b));
                            mensajes.Add((b.gameObject, "OnTriggerEnter", a));
                        }
                    }

            foreach (var (a, b) in contactos.Where(p => !ahora.Contains(p)))
            {
                bool tres = a is Collider;
                // No OnCollisionExit2D is sent here, though Unity sends one when two solid
                // colliders part.
                if (!tres && !((Collider2D)a).isTrigger && !((Collider2D)b).isTrigger) continue;
                string m = tres ? "OnTriggerExit" : "OnTriggerExit2D";
                mensajes.Add((a.gameObject, m, b));
                mensajes.Add((b.gameObject, m, a));
            }
            contactos = ahora;
            foreach (var (g, m, arg) in mensajes) if (!g.destruido) Motor.Enviar(g, m, arg);
        }

        // Moves the body out of a static collider along the shorter way, stopping it on that axis.
        static void Empujar(Rigidbody2D rb, Collider2D c, Collider2D f)
        {
            float dx = c.Centro.x < f.Centro.x ? f.Min.x - c.Max.x : f.Max.x - c.Min.x;
            float dy = c.Centro.y < f.Centro.y ? f.Min.y - c.Max.y : f.Max.y - c.Min.y;
            if (Math.Abs(dx) < Math.Abs(dy))
            {
                rb.position += new Vector2(dx, 0);
                if (rb.velocity.x * dx < 0) rb.velocity.x = 0;
            }
            else
            {
                rb.position += new Vector2(0, dy);
                if (rb.velocity.y * dy < 0) rb.velocity.y = 0;
            }
        }
    }
}
