/*
 * Starts the program: it registers the scenes and loads the one named by the first argument, or
 * "Menu". It then reads commands from standard input, one a line, and runs each until
 * Motor.Terminado is set or input ends. Ejecutar drives the game with click, slide and show. Any
 * other line is taken as keys to hold for a number of frames through Motor.Paso.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: builds each scene from the game's classes on the stand-in engine and plays it from
/// typed commands, one a line (see the README).
/// </summary>
public static class Programa
{
    public static void Main(string[] args)
    {
        // Invariant culture, so numbers such as 0.5 parse and print with a dot, whatever the
        // machine's settings.
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Escenas.Registrar();
        Motor.Cargar(args.Length > 0 ? args[0] : "Menu");
        string linea;
        while (!Motor.Terminado && (linea = Console.ReadLine()) != null)
        {
            Ejecutar(linea);
        }
    }

    public static void Ejecutar(string linea)
    {
        linea = linea.Trim();
        if (linea == "" || linea.StartsWith("#")) return;
        // "slide Musica 0.3" splits into "slide" and "Musica 0.3".
        string[] partes = linea.Split(' ', 2);
        string resto = partes.Length > 1 ? partes[1].Trim() : "";
        switch (partes[0])
        {
            case "click":
                Button boton = Control<Button>(resto);
                if (boton == null) { Console.WriteLine("no hay boton activo: " + resto); return; }
                boton.onClick.Invoke();
                // One frame with no keys runs after the click, so its effects are stepped.
                Motor.Paso(new KeyCode[0]);
                break;
            case "slide":
                // The value follows the last space, so the slider's name may itself hold spaces.
                int corte = resto.LastIndexOf(' ');
                Slider slider = corte < 0 ? null : Control<Slider>(resto.Substring(0, corte));
                if (slider == null || !float.TryParse(resto.Substring(corte + 1), out float valor)) { Console.WriteLine("no hay deslizador activo: " + resto); return; }
                slider.value = valor;
                Motor.Paso(new KeyCode[0]);
                break;
            case "show":
                Mostrar(resto);
                break;
            default:
                KeyCode[] teclas;
                int cuadros = 1;
                try
                {
                    // "-" holds no key, while "right+space 10" holds both keys for 10 frames; key
                    // names are parsed ignoring case. An unknown key, or a count that is not an
                    // integer, is reported as an unknown command. A count of 0 or below runs no
                    // frame.
                    teclas = partes[0] == "-" ? new KeyCode[0] : partes[0].Split('+').Select(t => Enum.Parse<KeyCode>(t, true)).ToArray();
                    if (resto != "") cuadros = int.Parse(resto);
                }
                catch (Exception)
                {
                    Console.WriteLine("orden desconocida: " + linea);
                    return;
                }
                for (int i = 0; i < cuadros && !Motor.Terminado; i++) Motor.Paso(teclas);
                break;
        }
    }

    // The active control of that name on top: the one created last.
    static T Control<T>(string nombre) where T : Behaviour =>
        Motor.Activos().Reverse().Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null && c.enabled && c.name == nombre);

    // Prints the object as an inspector would: active state, position, and the plain public values of its components.
    static void Mostrar(string nombre)
    {
        GameObject objeto = Motor.Buscar(nombre);
        if (objeto == null) { Console.WriteLine("no existe: " + nombre); return; }
        // activeInHierarchy is also false when a parent is inactive.
        Console.WriteLine($"{objeto.name}: {(objeto.activeInHierarchy ? "activo" : "inactivo")} en {objeto.transform.position}");
        foreach (Component c in objeto.GetComponents<Component>())
        {
            // Takes public instance fields and properties without index parameters, leaving out
            // those declared on Component and Object. Only ints, floats, doubles, bools, strings
            // and vectors are printed; null values fail every test and are dropped.
            var valores = c.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance)
                .Where(m => m.DeclaringType != typeof(Component) && m.DeclaringType != typeof(UnityEngine.Object))
                .Select(m => (m.Name, valor: m is FieldInfo f ? f.GetValue(c) : m is PropertyInfo p && p.GetIndexParameters().Length == 0 ? p.GetValue(c) : null))
                .Where(v => v.valor is int || v.valor is float || v.valor is double || v.valor is bool || v.valor is string || v.valor is Vector2 || v.valor is Vector3);
            Console.WriteLine($"  {c.GetType().Name}: " + string.Join(" ", valores.Select(v => $"{v.Name}={v.valor}")));
        }
    }
}
