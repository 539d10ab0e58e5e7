/*
 * Builds the test scenes. Hero and Jugador put a character from Personaje on a floor, with
 * HeroMovement or PlayerMovement. BarraVida wires buttons to the health bar tester, and Esfera
 * sets a player on a sphere with cameras and a trigger zone. Each scene is registered in Escenas
 * and built from its helpers.
 */
using Cinemachine;
using Cinemachine.Examples;
using UnityEngine;
using UnityEngine.Playables;

public static partial class Escenas
{
    // A 2D character on its controller, with the ground check under its feet.
    static CharacterController2D Personaje(string nombre, out GameObject personaje)
    {
        personaje = Objeto(nombre, 0, 0);
        personaje.tag = "Player";
        Cuerpo(personaje, 3);
        // The box 2 tall ends at -1. The ground check at -1.05 is searched from -1.15 to -0.95,
        // which takes in that bottom.
        Caja(personaje, 0.8f, 2);
        CharacterController2D controlador = personaje.AddComponent<CharacterController2D>();
        controlador.comprobar_suelo = Objeto("comprobar suelo", 0, -1.05f, personaje.transform).transform;
        return controlador;
    }

    // "Hero": the first test level of HeroMovement.
    static void Hero()
    {
        // The floor top is at -1, where the character's box ends, so the character starts
        // standing.
        Suelo(-20, 200, -1);
        GameObject muerte = Motor.Prefab(Objeto("muerte"));
        CharacterController2D controlador = Personaje("Hero", out GameObject heroe);
        HeroMovement movimiento = heroe.AddComponent<HeroMovement>();
        movimiento.controller = controlador;
        movimiento.animator = heroe.AddComponent<Animator>();
        movimiento.atackPoint = Objeto("atackPoint", 1, 0, heroe.transform).transform;
        movimiento.atackRange = new Vector2(1.5f, 2);
        movimiento.enemyLayer = 1 << capa_enemigos;
        controlador.OnLandEvent.AddListener(movimiento.OnLanding);

        // The enemies are built as children of en, so their x and y are relative to it.
        movimiento.en = Objeto("en");
        Esqueleto(10, 0, 2, muerte, movimiento.en.transform);
        Ghoul(30, 0, 5, muerte, movimiento.en.transform);

        movimiento.menu = Objeto("menu: pulsa Space para reaparecer", 0, 0, null, false);
        movimiento.presentacion_jefe = Objeto("presentacion_jefe", 130, 3, null, false);
    }

    // "Jugador": PlayerMovement with its three attacks and its projectile.
    static void Jugador()
    {
        Suelo(-20, 50, -1);
        CharacterController2D controlador = Personaje("Player", out GameObject jugador);
        GameObject bala = Objeto("bala", 0.8f, 0, jugador.transform, false);
        // The projectile must be the first child: the ground check goes after it.
        controlador.comprobar_suelo.SetParent(null);
        // Detaching and reattaching moves it to the end of the children. Its world position is
        // kept, so it stays 1.05 below.
        controlador.comprobar_suelo.SetParent(jugador.transform);
        Cuerpo(bala, 0);
        PlayerMovement movimiento = jugador.AddComponent<PlayerMovement>();
        movimiento.controller = controlador;
        // idle is the resting state; each attack is entered by its trigger or bool and lasts 0.5
        // s.
        movimiento.animator = jugador.AddComponent<Animator>().Estado("idle").Estado("atack_1", "atack_1", 0.5f)
            .Estado("atack_2", "atack_2", 0.5f).Estado("atack_3", "atack_3", 0.5f);
        controlador.OnLandEvent.AddListener(movimiento.OnLanding);
    }

    // "BarraVida": the health bar's tester buttons.
    static void BarraVida()
    {
        Objeto("PlayerStats").AddComponent<PlayerStats>();
        HealthBarHUDTester probador = Objeto("HealthBarHUDTester").AddComponent<HealthBarHUDTester>();
        GameObject canvas = Objeto("Canvas");
        Boton("Add Heart", canvas, probador.AddHealth);
        // Heal(0.5) raises health by half a heart, capped at maxHealth: with maxHealth 3, a health
        // of 2.8 becomes 3.
        Boton("Heal", canvas, () => probador.Heal(0.5f));
        Boton("Hurt", canvas, () => probador.Hurt(0.5f));
    }

    // "Esfera": the walk on a sphere and the Cinemachine examples.
    static void Esfera()
    {
        GameObject esfera = Objeto("esfera");
        SphereCollider superficie = esfera.AddComponent<SphereCollider>();
        superficie.radius = 10;

        // Placed 0.5 above the surface of the sphere, whose radius is 10.
        GameObject jugador = Objeto("jugador", 0, 10.5f);
        jugador.tag = "Player";
        jugador.AddComponent<SphereCollider>();
        jugador.AddComponent<PlayerMoveOnSphere>().Sphere = superficie;

        // The camera looks along +x, so W walks toward +x and D toward -z.
        GameObject camara = Objeto("camara");
        camara.tag = "MainCamera";
        camara.AddComponent<Camera>();
        camara.transform.localRotation = Quaternion.Euler(0, 90, 0);
        CinemachineVirtualCameraBase primera = Objeto("camara virtual 1").AddComponent<CinemachineVirtualCameraBase>();
        // The first virtual camera is the one ActivateCamOnPlay is given.
        primera.gameObject.AddComponent<ActivateCamOnPlay>().vcam = primera;
        Objeto("camara virtual 2").AddComponent<CinemachineVirtualCameraBase>();

        GameObject zona = Objeto("trigger", 4.58f, 9.45f);
        SphereCollider trigger = zona.AddComponent<SphereCollider>();
        // A trigger of radius 1.5 around a point near the sphere's surface: that point is about
        // 10.5 from the centre.
        trigger.radius = 1.5f;
        trigger.isTrigger = true;
        zona.AddComponent<PlayableDirector>();
        zona.AddComponent<GenericTrigger>();
    }
}
