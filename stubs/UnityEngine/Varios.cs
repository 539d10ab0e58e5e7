// Stand-in for Unity: saved preferences, audio, cameras, scenes, the application and the editor attributes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    // Kept in a file, written on each change, so that a saved game survives a restart.
    public static class PlayerPrefs
    {
        public static string ruta = "PlayerPrefs.txt";
        static Dictionary<string, object> datos;
        static string leida;

        static Dictionary<string, object> Datos()
        {
            if (leida == ruta) return datos;
            leida = ruta;
            datos = new Dictionary<string, object>();
            if (File.Exists(ruta))
                foreach (string[] p in File.ReadAllLines(ruta).Select(l => l.Split('\t', 3)).Where(p => p.Length == 3))
                    datos[p[0]] = p[1] == "i" ? int.Parse(p[2]) : p[1] == "f" ? float.Parse(p[2], CultureInfo.InvariantCulture) : (object)p[2];
            return datos;
        }

        static void Poner(string clave, object valor)
        {
            if (valor == null) Datos().Remove(clave); else Datos()[clave] = valor;
            File.WriteAllLines(ruta, datos.Select(d => d.Key + "\t" + (d.Value is int ? "i" : d.Value is float ? "f" : "s") + "\t"
                + Convert.ToString(d.Value, CultureInfo.InvariantCulture)));
        }

        static T Leer<T>(string clave, T defecto) => Datos().TryGetValue(clave, out object v) && v is T t ? t : defecto;

        public static int GetInt(string clave, int defecto = 0) => Leer(clave, defecto);
        public static float GetFloat(string clave, float defecto = 0) => Leer(clave, defecto);
        public static string GetString(string clave, string defecto = "") => Leer(clave, defecto);
        public static void SetInt(string clave, int valor) => Poner(clave, valor);
        public static void SetFloat(string clave, float valor) => Poner(clave, valor);
        public static void SetString(string clave, string valor) => Poner(clave, valor);
        public static void DeleteKey(string clave) => Poner(clave, null);
        public static void DeleteAll() { Datos().Clear(); Poner("", null); }
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1f;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// Play and Stop only set isPlaying and write a line to the engine output; no clip is
        /// played, unlike Unity.
        /// </summary>
        public void Play() { isPlaying = true; Motor.Escribir("suena: " + name); }
        public void Stop() { isPlaying = false; Motor.Escribir("se detiene: " + name); }
    }

    public class Canvas : Behaviour { }

    public class Camera : Behaviour
    {
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
    }

    public static class Debug
    {
        public static void Log(object mensaje) => Motor.Escribir(Convert.ToString(mensaje, CultureInfo.InvariantCulture));
    }

    public static class Application
    {
        /// <summary>
        /// Only sets the engine's finished flag and writes a line; the process keeps running,
        /// unlike a Unity player, which closes.
        /// </summary>
        public static void Quit() { Motor.Terminado = true; Motor.Escribir("fin del juego"); }
    }

    // Editor only: draws nothing here.
    public static class Gizmos
    {
        public static void DrawLine(Vector3 a, Vector3 b) { }
        public static void DrawCube(Vector3 centro, Vector3 tamano) { }
    }

    public class HeaderAttribute : Attribute { public HeaderAttribute(string texto) { } }
    public class AddComponentMenu : Attribute { public AddComponentMenu(string ruta) { } }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Takes effect at the end of the frame.
        public static void LoadScene(string nombre) => Motor.escenaPendiente = nombre;
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> oyentes = new List<UnityAction>();
        public void AddListener(UnityAction a) => oyentes.Add(a);
        public void Invoke() { foreach (UnityAction a in oyentes.ToArray()) a(); }
    }
}

namespace UnityEngine.UI
{
    public class Slider : Behaviour
    {
        /// <summary>
        /// A plain field: setting it neither clamps it to the slider's range nor raises
        /// onValueChanged, unlike Unity's Slider.
        /// </summary>
        public float value;
    }

    public class Button : Behaviour
    {
        public class ButtonClickedEvent : Events.UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }
}

namespace UnityEngine.Playables
{
    public class PlayableDirector : Behaviour
    {
        public double time;
        bool reproduciendo;
        /// <summary>
        /// Play only starts the time count and writes a line; no timeline asset is evaluated here,
        /// unlike Unity.
        /// </summary>
        public void Play() { reproduciendo = true; Motor.Escribir("se reproduce: " + name); }
        public void Stop() { reproduciendo = false; time = 0; }
        internal override void Cuadro() { if (reproduciendo) time = Math.Round(time + Time.deltaTime, 4); }
    }
}
