// Stand-in for Unity: objects, components, behaviours and transforms, as the game's scripts use them.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destruido;
        public virtual string name { get; set; }

        static bool EsNulo(Object o) => (object)o == null || o.destruido;
        // As in Unity, a destroyed object is false and equal to null.
        public static implicit operator bool(Object o) => !EsNulo(o);
        public static bool operator ==(Object a, Object b) => EsNulo(a) ? EsNulo(b) : !EsNulo(b) && ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);

        public static void Destroy(Object o, float t = 0f) => Motor.Destruir(o, t);
        public static T Instantiate<T>(T original, Vector3 posicion, Quaternion rotacion) where T : Object => Motor.Instanciar(original, posicion, rotacion);
        public static T FindObjectOfType<T>() where T : Object => Motor.Componentes<T>().FirstOrDefault();
        internal Object Copia() => (Object)MemberwiseClone();
    }

    public class GameObject : Object
    {
        internal readonly List<Component> componentes = new List<Component>();
        internal bool activo = true;
        public string tag = "Untagged";
        public int layer;
        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf => activo;
        public bool activeInHierarchy => activo && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string nombre = "GameObject")
        {
            name = nombre;
            transform = new Transform();
            transform.Unir(this);
            componentes.Add(transform);
            Motor.escena.Add(this);
        }

        public void SetActive(bool valor)
        {
            // Only the flag changes and a line is printed. Unity would also call OnEnable or
            // OnDisable on the object's scripts.
            if (activo == valor) return;
            activo = valor;
            Motor.Escribir((valor ? "se muestra: " : "se oculta: ") + name);
        }

        public T AddComponent<T>() where T : Component, new() => (T)Agregar(new T());

        internal Component Agregar(Component c)
        {
            c.Unir(this);
            componentes.Add(c);
            if (c is MonoBehaviour m) Motor.Llamar(m, "Awake");
            return c;
        }

        public T GetComponent<T>() => componentes.Where(c => !c.destruido).OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => componentes.Where(c => !c.destruido).OfType<T>().ToArray();
        public bool CompareTag(string t) => tag == t;
        /// <summary>
        /// A tag that no object has gives null, and no list of defined tags is checked. Unity
        /// throws for a tag that is not defined.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string t) => Motor.Activos().FirstOrDefault(g => g.tag == t);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; private set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        internal void Unir(GameObject g) => gameObject = g;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public bool CompareTag(string t) => gameObject.CompareTag(t);
        internal virtual Component Clonar() => (Component)Copia();
        // Called once a frame by the engine for the built-in components that move on their own.
        internal virtual void Cuadro() { }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// This is a plain field, while Unity's enabled property also calls OnEnable or OnDisable
        /// when it changes.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool iniciado;
        public void Invoke(string metodo, float t) => Motor.Programar(this, metodo, t, -1);
        public void InvokeRepeating(string metodo, float t, float intervalo) => Motor.Programar(this, metodo, t, intervalo);
        internal override Component Clonar() { var c = (MonoBehaviour)base.Clonar(); c.iniciado = false; return c; }
    }

    public class Transform : Component
    {
        Transform padre;
        internal readonly List<Transform> hijos = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent => padre;
        public int childCount => hijos.Count;
        public Transform GetChild(int i) => hijos[i];

        // Keeps the local values: the scene builders place children after parenting them.
        public void SetParent(Transform p)
        {
            // Unity's SetParent keeps the world position by default and changes the local values
            // instead.
            padre?.hijos.Remove(this);
            padre = p;
            p?.hijos.Add(this);
        }

        internal Vector3 Escala => padre == null ? localScale : Vector3.Scale(padre.Escala, localScale);
        internal Vector3 TransformPoint(Vector3 p) => position + rotation * Vector3.Scale(Escala, p);

        public Vector3 position
        {
            get => padre == null ? localPosition : padre.TransformPoint(localPosition);
            set
            {
                if (padre == null) { localPosition = value; return; }
                Vector3 l = Quaternion.Inverse(padre.rotation) * (value - padre.position), e = padre.Escala;
                localPosition = new Vector3(l.x / e.x, l.y / e.y, l.z / e.z);
            }
        }

        public Quaternion rotation
        {
            get => padre == null ? localRotation : padre.rotation * localRotation;
            set => localRotation = padre == null ? value : Quaternion.Inverse(padre.rotation) * value;
        }

        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 up => rotation * Vector3.up;
        public void Translate(Vector3 v) => position += rotation * v;
        public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));
        public void Rotate(float x, float y, float z) => localRotation = localRotation * Quaternion.Euler(x, y, z);
    }
}
