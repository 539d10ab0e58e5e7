// Stand-in for Unity: the frame loop that the host steps, with time, input, timers, destroys and scene loads.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Motor
    {
        internal static readonly List<GameObject> escena = new List<GameObject>();
        static readonly Dictionary<string, Action> constructores = new Dictionary<string, Action>();
        static readonly List<(MonoBehaviour c, string metodo, double t, float intervalo)> temporizadores = new List<(MonoBehaviour, string, double, float)>();
        static readonly List<(Object o, double t)> destrucciones = new List<(Object, double)>();
        static readonly Dictionary<(Type, string), MethodInfo> metodos = new Dictionary<(Type, string), MethodInfo>();
        static bool construyendo;
        internal static string escenaPendiente;
        internal static int cuadro;

        public static Action<string> Salida = Console.WriteLine;
        public static string EscenaActual { get; private set; }
        public static bool Terminado { get; internal set; }

        // Instead of a screen, the engine prints a line for what a player would see happen.
        public static void Escribir(string linea) { if (!construyendo) Salida(linea); }

        public static void Registrar(string nombre, Action construir) => constructores[nombre] = construir;

        public static void Cargar(string nombre)
        {
            foreach (GameObject g in escena.ToArray()) Marcar(g);
            escena.Clear();
            temporizadores.Clear();
            destrucciones.Clear();
            Fisica.contactos.Clear();
            construyendo = true;
            try { constructores[nombre](); }
            finally { construyendo = false; }
            EscenaActual = nombre;
            Terminado = false;
            Escribir("escena: " + nombre);
        }

        // A prefab: kept out of the scene, only copied by Instantiate.
        public static GameObject Prefab(GameObject g)
        {
            escena.Remove(g);
            foreach (Transform h in g.transform.hijos) Prefab(h.gameObject);
            return g;
        }

        public static IEnumerable<GameObject> Activos() => escena.Where(g => !g.destruido && g.activeInHierarchy).ToArray();

        // The components of type T on the active objects, taken before any of them runs.
        internal static T[] Componentes<T>() => Activos().SelectMany(g => g.componentes).OfType<T>().ToArray();

        public static GameObject Buscar(string nombre) =>
            Activos().FirstOrDefault(g => g.name == nombre) ?? escena.FirstOrDefault(g => g.name == nombre);

        static MonoBehaviour[] Scripts() =>
            Componentes<MonoBehaviour>().Where(c => c.enabled && !c.destruido).ToArray();

        // One frame of 0.02 s with these keys held.
        public static void Paso(IEnumerable<KeyCode> teclas)
        {
            // Each frame runs exactly one FixedUpdate and one physics step, while Unity may run
            // none or several per frame depending on elapsed time.
            cuadro++;
            Input.Fijar(teclas);
            foreach (MonoBehaviour c in Scripts().Where(c => !c.iniciado)) { c.iniciado = true; Llamar(c, "Start"); }
            foreach (MonoBehaviour c in Scripts()) Llamar(c, "FixedUpdate");
            Fisica.Paso();
            foreach (MonoBehaviour c in Scripts()) if (c.iniciado) Llamar(c, "Update");
            foreach (Component c in Componentes<Component>()) if (!c.destruido) c.Cuadro();
            foreach (var t in temporizadores.Where(t => t.t <= Time.time + 1e-4).ToArray())
            {
                temporizadores.Remove(t);
                if (t.c.destruido) continue;
                if (t.intervalo >= 0) temporizadores.Add((t.c, t.metodo, t.t + t.intervalo, t.intervalo));
                Llamar(t.c, t.metodo);
            }
            foreach (var d in destrucciones.Where(d => d.t <= Time.time + 1e-4).ToArray())
            {
                destrucciones.Remove(d);
                if (d.o.destruido) continue;
                if (d.o is GameObject g) { Escribir("destruido: " + g.name); g.transform.SetParent(null); Marcar(g); }
                else if (d.o is Component c) { c.destruido = true; c.gameObject.componentes.Remove(c); }
            }
            if (escenaPendiente != null) { string n = escenaPendiente; escenaPendiente = null; Cargar(n); }
        }

        static void Marcar(GameObject g)
        {
            g.destruido = true;
            escena.Remove(g);
            foreach (Component c in g.componentes) c.destruido = true;
            foreach (Transform h in g.transform.hijos.ToArray()) Marcar(h.gameObject);
        }

        // Sends a message by name, as Unity does; an exception goes to the error output and the frame goes on.
        internal static void Llamar(Component c, string metodo, params object[] args)
        {
            Type tipo = c.GetType();
            if (!metodos.TryGetValue((tipo, metodo), out MethodInfo m))
                metodos[(tipo, metodo)] = m = tipo.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(x => x.Name == metodo && x.GetParameters().Length <= args.Length);
            if (m == null) return;
            try { m.Invoke(c, m.GetParameters().Length == 0 ? null : args); }
            catch (TargetInvocationException e) { Console.Error.WriteLine($"error en {tipo.Name}.{metodo}: {e.InnerException.Message}"); }
        }

        internal static void Enviar(GameObject g, string metodo, object arg)
        {
            foreach (MonoBehaviour c in g.componentes.OfType<MonoBehaviour>().ToArray()) if (!c.destruido) Llamar(c, metodo, arg);
        }

        internal static void Programar(MonoBehaviour c, string metodo, float t, float intervalo) =>
            temporizadores.Add((c, metodo, Time.time + t, intervalo));

        internal static void Destruir(Object o, float t)
        {
            if (o) destrucciones.Add((o, Time.time + t));
        }

        internal static T Instanciar<T>(T original, Vector3 posicion, Quaternion rotacion) where T : Object
        {
            var mapa = new Dictionary<Object, Object>();
            GameObject fuente = original as GameObject ?? ((Component)(Object)original).gameObject;
            GameObject copia = Copiar(fuente, null, mapa);
            foreach (Component c in mapa.Values.OfType<MonoBehaviour>())
                for (Type t = c.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.GetValue(c) is Object o && mapa.TryGetValue(o, out Object nuevo)) f.SetValue(c, nuevo);
            copia.transform.position = posicion;
            copia.transform.rotation = rotacion;
            Escribir("creado: " + copia.name);
            return (T)mapa[original];
        }

        static GameObject Copiar(GameObject g, Transform padre, Dictionary<Object, Object> mapa)
        {
            // The copy keeps the source's name, while Unity's Instantiate adds "(Clone)" to it.
            var c = new GameObject(g.name) { tag = g.tag, layer = g.layer, activo = g.activo };
            mapa[g] = c;
            mapa[g.transform] = c.transform;
            c.transform.SetParent(padre);
            c.transform.localPosition = g.transform.localPosition;
            c.transform.localRotation = g.transform.localRotation;
            c.transform.localScale = g.transform.localScale;
            // Awake runs as each component is added: before the children exist, before references
            // are remapped and before the position is set. Unity calls Awake only after the whole
            // copy is built.
            foreach (Component k in g.componentes.Where(k => !(k is Transform))) mapa[k] = c.Agregar(k.Clonar());
            foreach (Transform h in g.transform.hijos) Copiar(h.gameObject, c.transform, mapa);
            return c;
        }
    }

    public static class Time
    {
        /// <summary>
        /// Both steps are fixed at 0.02 s and time counts frames, so time after 50 frames is 1.0.
        /// In Unity, deltaTime follows the real frame time.
        /// </summary>
        public static float deltaTime => 0.02f;
        public static float fixedDeltaTime => 0.02f;
        public static float time => Motor.cuadro * 0.02f;
    }

    /// <summary>
    /// Only a few keys are defined, and their numbers are not Unity's, where A is 97 and Space is
    /// 32.
    /// </summary>
    public enum KeyCode { None, A, D, E, S, W, Space, Escape, LeftArrow, RightArrow, UpArrow, DownArrow, LeftControl, LeftAlt, LeftShift, Mouse0, Mouse1, Mouse2 }

    // Unity's default input settings: buttons and axes over the keys that the host holds each frame.
    public static class Input
    {
        static HashSet<KeyCode> ahora = new HashSet<KeyCode>(), antes = new HashSet<KeyCode>();
        static readonly Dictionary<string, KeyCode[]> botones = new Dictionary<string, KeyCode[]>
        {
            ["Jump"] = new[] { KeyCode.Space },
            ["Fire1"] = new[] { KeyCode.LeftControl, KeyCode.Mouse0 },
            ["Fire2"] = new[] { KeyCode.LeftAlt, KeyCode.Mouse1 },
            ["Fire3"] = new[] { KeyCode.LeftShift, KeyCode.Mouse2 },
        };
        static readonly Dictionary<string, (KeyCode[] menos, KeyCode[] mas)> ejes = new Dictionary<string, (KeyCode[], KeyCode[])>
        {
            ["Horizontal"] = (new[] { KeyCode.A, KeyCode.LeftArrow }, new[] { KeyCode.D, KeyCode.RightArrow }),
            ["Vertical"] = (new[] { KeyCode.S, KeyCode.DownArrow }, new[] { KeyCode.W, KeyCode.UpArrow }),
        };
        static readonly Dictionary<string, float> suavizado = new Dictionary<string, float>();

        internal static void Fijar(IEnumerable<KeyCode> teclas)
        {
            antes = ahora;
            ahora = new HashSet<KeyCode>(teclas);
            // GetAxis eases toward the held direction at 3 a second, snapping to 0 on a reversal.
            foreach (string eje in ejes.Keys)
            {
                float v = suavizado.GetValueOrDefault(eje), meta = GetAxisRaw(eje), paso = 3 * Time.deltaTime;
                if (meta != 0 && v * meta < 0) v = 0;
                suavizado[eje] = Math.Abs(meta - v) <= paso ? meta : v + Math.Sign(meta - v) * paso;
            }
        }

        public static bool GetKey(KeyCode k) => ahora.Contains(k);
        /// <summary>
        /// The name is parsed as an enum member, so "space" or "leftshift" works, but Unity's "left
        /// shift" throws here.
        /// </summary>
        public static bool GetKey(string nombre) => GetKey(Enum.Parse<KeyCode>(nombre, true));
        public static bool GetKeyUp(KeyCode k) => antes.Contains(k) && !ahora.Contains(k);
        public static bool GetButtonDown(string boton) => botones[boton].Any(k => ahora.Contains(k) && !antes.Contains(k));
        public static float GetAxisRaw(string eje) => (ejes[eje].mas.Any(GetKey) ? 1 : 0) - (ejes[eje].menos.Any(GetKey) ? 1 : 0);
        public static float GetAxis(string eje) => suavizado.GetValueOrDefault(eje);
    }
}
