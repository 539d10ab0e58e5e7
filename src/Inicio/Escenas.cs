/*
 * Registers each scene's builder with Motor under the name the scene is loaded by. It also holds
 * the helpers that all builders share to make objects, colliders, bodies, floors, buttons, sliders
 * and audio sources. Every builder makes its scene from nothing through these helpers. Menu, here,
 * builds the title screen.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Builds each scene from the game's classes, as the Unity editor had them placed, and registers
/// it with the engine under the name that LoadScene uses.
/// </summary>
public static partial class Escenas
{
    /// <summary>
    /// The layer number of every enemy; Nivel and Hero build their attack masks as 1 &lt;&lt;
    /// capa_enemigos, which is 256.
    /// </summary>
    public const int capa_enemigos = 8;

    /// <summary>
    /// Must run before Motor.Cargar. "Nivel" and "Jefe" share Nivel and are told apart by its flag.
    /// </summary>
    public static void Registrar()
    {
        Motor.Registrar("Menu", Menu);
        Motor.Registrar("Nivel", () => Nivel(false));
        Motor.Registrar("Jefe", () => Nivel(true));
        Motor.Registrar("Hero", Hero);
        Motor.Registrar("Jugador", Jugador);
        Motor.Registrar("BarraVida", BarraVida);
        Motor.Registrar("Esfera", Esfera);
    }

    static GameObject Objeto(string nombre, float x = 0, float y = 0, Transform padre = null, bool activo = true)
    {
        GameObject objeto = new GameObject(nombre);
        // The parent is set first, so the position set next is relative to padre; with no parent,
        // it is in world space.
        objeto.transform.SetParent(padre);
        objeto.transform.localPosition = new Vector3(x, y, 0);
        objeto.SetActive(activo);
        return objeto;
    }

    static BoxCollider2D Caja(GameObject objeto, float ancho, float alto, bool trigger = false)
    {
        BoxCollider2D caja = objeto.AddComponent<BoxCollider2D>();
        // Centred on the object, with no offset.
        caja.size = new Vector2(ancho, alto);
        caja.isTrigger = trigger;
        return caja;
    }

    static Rigidbody2D Cuerpo(GameObject objeto, float gravedad, bool cinematico = false)
    {
        Rigidbody2D cuerpo = objeto.AddComponent<Rigidbody2D>();
        cuerpo.gravityScale = gravedad;
        cuerpo.isKinematic = cinematico;
        return cuerpo;
    }

    // A floor from x0 to x1 whose top is at y.
    static void Suelo(float x0, float x1, float y)
    {
        // A box of height 1 centred 0.5 below y puts its top at y. For example, Suelo(-20, 200,
        // -1) gives a box 220 wide centred at (90, -1.5).
        Caja(Objeto("suelo", (x0 + x1) / 2, y - 0.5f), x1 - x0, 1);
    }

    static Button Boton(string texto, GameObject padre, UnityAction accion)
    {
        // The button's object takes the text as its name, which is the name Programa's click
        // command looks for.
        Button boton = Objeto(texto, 0, 0, padre.transform).AddComponent<Button>();
        boton.onClick.AddListener(accion);
        return boton;
    }

    static Slider Deslizador(string nombre, GameObject padre, float valor)
    {
        Slider slider = Objeto(nombre, 0, 0, padre.transform).AddComponent<Slider>();
        slider.value = valor;
        return slider;
    }

    static AudioSource Audio(string nombre, bool suena)
    {
        AudioSource audio = Objeto(nombre).AddComponent<AudioSource>();
        // Only the tracks asked to sound start at once.
        if (suena) audio.Play();
        return audio;
    }

    static void Menu()
    {
        GameObject canvas = Objeto("Canvas");
        Menu menu = canvas.AddComponent<Menu>();
        Menu_principal principal = canvas.AddComponent<Menu_principal>();
        principal.texto = Objeto("Pulsa E", 0, 0, canvas.transform);
        // The same inactive object serves as the start menu of both Menu_principal and Menu.
        principal.menu_inicio = menu.menu = Objeto("menu inicio", 0, 0, canvas.transform, false);
        Boton("Nueva partida", menu.menu, () => menu.iniciar_partida("Nivel"));
        menu.boton_continuar_partida = Boton("Continuar", menu.menu, () => menu.continuar_partida("Nivel")).gameObject;
        // The disabled look of the button: it has nothing to click.
        menu.boton_continuar_partida_no = Objeto("Continuar (sin partida)", 0, 0, menu.menu.transform);
        Boton("Opciones", menu.menu, menu.btn_opciones);
        Boton("Salir", menu.menu, menu.salir_menu_principal);

        menu.nueva_partida_existe = Objeto("Ya hay una partida: ¿empezar de nuevo?", 0, 0, canvas.transform, false);
        Boton("Si", menu.nueva_partida_existe, () => menu.boton_si_nueva_partida("Nivel"));
        Boton("No", menu.nueva_partida_existe, menu.boton_no_nueva_partida);

        menu.audio_musica = Audio("musica menu", true);
        menu.audio_sonido = Audio("sonidos", false);
        menu.opciones = menu.menu_opciones = Objeto("menu opciones", 0, 0, canvas.transform, false);
        // The sliders start at the sources' current volume.
        menu.sldmusica = Deslizador("Musica", menu.menu_opciones, menu.audio_musica.volume);
        menu.sldsonido = Deslizador("Sonido", menu.menu_opciones, menu.audio_sonido.volume);
        Boton("Guardar", menu.menu_opciones, menu.guardar_ajustes);
        Boton("Salir", menu.menu_opciones, menu.salir_ajustes);
    }
}
