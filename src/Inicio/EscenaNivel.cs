/*
 * Builds the level, or the boss scene when jefe is true. It lays out the floors and walls, the
 * monk with its controller and MonkMovement, GameEvent with the two music tracks, the canvas menus
 * wired to Menu and GameEvent methods, and the life icons. Several objects are shared by
 * reference: the pause, options and death menus are held by both the monk and Menu, and the music
 * slider by both Menu and GameEvent. The boss scene then adds only JefeIA and returns; the level
 * adds the enemies, the door and the trigger zones.
 */
using UnityEngine;

public static partial class Escenas
{
    // The level, or with jefe the boss scene for Boss_IA: the same monk, GameEvent and menus.
    static void Nivel(bool jefe)
    {
        // Passed to reaparecer, so respawning reloads the scene being built.
        string escena = jefe ? "Jefe" : "Nivel";
        // Floors under every spawn point of GameEvent, then the boss arena below and past the door.
        Suelo(-260, 598, -7.5f);
        Suelo(598, 700, -17.6f);
        Caja(Objeto("pared", 700.5f, 0), 1, 40);
        Caja(Objeto("pared", -260.5f, 0), 1, 40);

        // Spawns above the floor top of -7.5. The feet circle ends at -5.95 - 0.5 - 0.4 = -6.85,
        // so the monk drops about 0.65 on start.
        GameObject monje = Objeto("Monk", -245.56f, -5.95f);
        monje.tag = "Player";
        Rigidbody2D cuerpo = Cuerpo(monje, 3);
        BoxCollider2D caja = Caja(monje, 0.8f, 1.2f);
        caja.offset = new Vector2(0, 0.3f);
        CircleCollider2D pies = monje.AddComponent<CircleCollider2D>();
        pies.radius = 0.4f;
        pies.offset = new Vector2(0, -0.5f);
        Animator animador = monje.AddComponent<Animator>();
        // punch lasts 0.4 s; crouch has no length and ends when its bool turns false.
        animador.Estado("idle").Estado("punch", "atack", 0.4f).Estado("crouch", "crouch", 0, new crouch());
        CharacterController2D controlador = monje.AddComponent<CharacterController2D>();
        // CharacterController2D looks for ground in a 0.6 by 0.2 area around this point, from
        // -1.05 to -0.85. That area holds the bottom of the feet circle at -0.9.
        controlador.comprobar_suelo = Objeto("comprobar suelo", 0, -0.95f, monje.transform).transform;
        MonkMovement monk = monje.AddComponent<MonkMovement>();
        monk.vida = 3;
        monk.controller = controlador;
        monk.animator = animador;
        monk.monk = cuerpo;
        monk.crouch_collider = caja;
        monk.atackPoint = Objeto("atackPoint", 0.4f, 0.6f, monje.transform).transform;
        monk.atackPoint2 = Objeto("atackPoint2", 1.8f, -0.9f, monje.transform).transform;
        monk.enemyLayer = 1 << capa_enemigos;
        controlador.OnLandEvent.AddListener(monk.OnLanding);

        GameEvent juego = Objeto("GameEvent").AddComponent<GameEvent>();
        juego.monk = monje;
        juego.ost_1 = Audio("musica nivel", true);
        juego.ost_2 = Audio("musica jefe", false);

        GameObject canvas = Objeto("Canvas");
        Menu menu = canvas.AddComponent<Menu>();
        menu.monk = monk;
        monk.menu_esc = menu.menu_esc = Objeto("menu pausa", 0, 0, canvas.transform, false);
        Boton("Continuar", menu.menu_esc, menu.continuar);
        Boton("Opciones", menu.menu_esc, menu.btn_opciones);
        juego.menu_op = menu.menu_opciones = Objeto("menu opciones", 0, 0, canvas.transform, false);
        juego.sldmusica = menu.sldmusica = Deslizador("Musica", menu.menu_opciones, 1);
        menu.sldsonido = Deslizador("Sonido", menu.menu_opciones, 1);
        menu.audio_musica = juego.ost_1;
        menu.audio_sonido = Audio("sonidos", false);
        Boton("Guardar", menu.menu_opciones, juego.guardar_ajustes);
        Boton("Salir", menu.menu_opciones, menu.salir_ajustes);
        monk.menu_muerte = menu.menu_muerte = Objeto("menu muerte", 0, 0, canvas.transform, false);
        Boton("Reaparecer", menu.menu_muerte, () => menu.reaparecer(escena));
        Boton("Salir al menu", menu.menu_muerte, () => menu.salir_menu("Menu"));
        monk.presentacion = monk.presentacion_jefe = Objeto("presentacion jefe", 0, 0, canvas.transform, false);

        // Life icons: three slots, and a fourth and fifth with the vida upgrades.
        gestion_vidas vidas = Objeto("vidas", 0, 0, canvas.transform).AddComponent<gestion_vidas>();
        vidas.monk = monje;
        vidas.habilidades = juego.gameObject;
        for (int i = 1; i <= 5; i++)
        {
            foreach (string estado in new[] { "si", "no" })
            {
                // GetField must find a public field named exactly vida1_si to vida5_no; otherwise
                // SetValue is called on null and throws. Only the si icons of the first three
                // slots are created active.
                typeof(gestion_vidas).GetField($"vida{i}_{estado}").SetValue(vidas, Objeto($"vida{i}_{estado}", i, 0, vidas.transform, i <= 3 && estado == "si"));
            }
        }

        if (jefe)
        {
            JefeIA(monje);
            return;
        }
        Enemigos(monje);

        // The door before the boss arena, and its text.
        juego.puerta = Objeto("puerta", 596.5f, 5);
        Caja(juego.puerta, 1, 25);
        juego.puerta_texto = Objeto("texto puerta: hacen falta las dos llaves", 592, -5);

        string[] zonas = { "salto", "atacar", "vida1", "vida2", "daño1", "daño2", "llave1", "llave2" };
        for (int i = 0; i < zonas.Length; i++)
        {
            // Zones sit at x = -240, -236 and so on to -212, 4 apart.
            Zona(zonas[i], -240 + 4 * i);
        }
        Zona("punto_control_2", -40);
        Zona("punto_control_3", 172);
        Zona("punto_control_4", 323);
        Zona("punto_control_5", 590);

        GameObject llave = Objeto("zona llaves", -200, -6);
        Caja(llave, 2, 3, true);
        llave.AddComponent<llaves>().texto = Objeto("texto llaves: busca las dos llaves", 0, 2, llave.transform, false);
        GameObject persona = Objeto("zona persona", -190, -6);
        Caja(persona, 2, 3, true);
        persona.AddComponent<texto_personas>().texto = Objeto("texto persona: hola, monje", 0, 2, persona.transform, false);
    }

    // A habilidades zone, with its hint and the text shown once granted.
    static void Zona(string habilidad, float x)
    {
        GameObject zona = Objeto("zona " + habilidad, x, -6);
        // A trigger 3 tall at y -6 runs from -7.5, the floor top, up to -4.5.
        Caja(zona, 2, 3, true);
        habilidades h = zona.AddComponent<habilidades>();
        h.habilidad = habilidad;
        h.texto = Objeto("pulsa E: " + habilidad, 0, 2, zona.transform, false).AddComponent<Canvas>();
        h.texto_habilidad = Objeto("conseguido: " + habilidad, 0, 3, zona.transform, false).AddComponent<Canvas>();
    }
}
