/*
 * Tests for the other scenes. The hero scene covers walking, jumping, hitting, being pushed on
 * contact, the boss intro, death and respawn. The player scene covers its attacks and a bullet,
 * and there is a health bar driven by buttons. The sphere scene covers walking over the surface by
 * the camera's axes, the live virtual camera and a trigger's timeline.
 */
using Cinemachine;
using UnityEngine;
using UnityEngine.Playables;
using Xunit;

public class PruebasOtrasEscenas : Prueba
{
    static HeroMovement Heroe => De<HeroMovement>("Hero");
    static float Y(string nombre) => Motor.Buscar(nombre).transform.position.y;

    [Fact]
    public void Hero_camina_salta_golpea_y_el_contacto_lo_empuja()
    {
        Motor.Cargar("Hero");
        Jugar("- 5", "Space", "- 10");
        Assert.True(Y("Hero") > 0.5f);
        float x = 0;
        // The lambda records x on each step before the hit, so the push is measured from the last
        // x before contact.
        Hasta("D", () => { bool golpe = Heroe.vida < 10; if (!golpe) x = X("Hero"); return golpe; });
        Assert.Equal(9, Heroe.vida);
        // The enemy is to the right: one unit back to the left, after this step's walk.
        Assert.InRange(X("Hero"), x - 0.9f, x - 0.8f);
        Jugar("LeftControl", "-");
        // Here a LeftControl hit takes one life from the skeleton's 3.
        Assert.Equal(2, De<EsqueletoIA>("esqueleto").vida);
        // From the other side, the push goes to the right.
        Motor.Buscar("Hero").transform.position = new Vector3(15, 0, 0);
        Hasta("A", () => { bool golpe = Heroe.vida < 9; if (!golpe) x = X("Hero"); return golpe; });
        Assert.InRange(X("Hero"), x + 0.8f, x + 0.9f);
    }

    [Fact]
    public void Hero_presentacion_muerte_y_reaparecer()
    {
        Motor.Cargar("Hero");
        Jugar("-");
        // Placed near the boss area so that a short walk past x 126 starts the intro; 100 steps
        // later the intro object has been destroyed.
        Motor.Buscar("Hero").transform.position = new Vector3(120, 0, 0);
        Hasta("D", () => X("Hero") > 126);
        Jugar("-");
        Assert.True(Activo("presentacion_jefe"));
        Jugar("- 100");
        Assert.Null(Motor.Buscar("presentacion_jefe"));
        // Dying while walking stops the hero.
        Jugar("D 5");
        Heroe.vida = 0;
        Jugar("D");
        float x = X("Hero");
        Jugar("D 5");
        // Death shows the respawn text and hides "en"; Space restores life 10 and puts the hero
        // back at x 0.
        Assert.True(Activo("menu: pulsa Space para reaparecer"));
        Assert.False(Activo("en"));
        Assert.Equal(x, X("Hero"));
        Jugar("Space");
        Assert.Equal(10, Heroe.vida);
        Assert.Equal(0, X("Hero"));
    }

    [Fact]
    public void PlayerMovement_ataques_y_proyectil()
    {
        Motor.Cargar("Jugador");
        Jugar("- 5", "D 20", "Space", "- 10");
        Assert.True(X("Player") > 2.5f && Y("Player") > 0.5f);
        Jugar("- 40", "LeftControl");
        Assert.Equal("atack_1", De<Animator>("Player").estado);
        Jugar("- 30", "Mouse1");
        Assert.Equal("atack_2", De<Animator>("Player").estado);
        Jugar("LeftShift", "- 20");
        // The bullet stays active for 100 steps from the shot, counting the LeftShift step. On the
        // next step it is switched off and put back at the player's x.
        Assert.True(Activo("bala"));
        Assert.True(X("bala") > X("Player") + 4);
        Jugar("- 79");
        Assert.True(Activo("bala"));
        Jugar("-");
        Assert.False(Activo("bala"));
        Assert.Equal(X("Player"), X("bala"));
    }

    [Fact]
    public void la_barra_de_vida()
    {
        Motor.Cargar("BarraVida");
        PlayerStats vida = De<PlayerStats>("PlayerStats");
        Jugar("click Add Heart", "click Hurt");
        // Two heals stop at maxHealth 4. Four more hearts would give 8, but maxHealth stops at 6.
        // Fourteen hurts leave health at 0, never below.
        Assert.Equal((3.5f, 4f), (vida.health, vida.maxHealth));
        Jugar("click Heal", "click Heal");
        Assert.Equal(4, vida.health);
        for (int i = 0; i < 4; i++) Jugar("click Add Heart");
        Assert.Equal(6, vida.maxHealth);
        for (int i = 0; i < 14; i++) Jugar("click Hurt");
        Assert.Equal(0, vida.health);
    }

    [Fact]
    public void camina_sobre_la_esfera_segun_la_camara()
    {
        Motor.Cargar("Esfera");
        Transform jugador = Motor.Buscar("jugador").transform;
        // W moves the player toward +x and D toward −z along the sphere. The player keeps 10.5
        // units from the centre, with its up along the radius.
        Jugar("W 30");
        Assert.True(jugador.position.x > 1);
        Assert.Equal(10.5f, jugador.position.magnitude, 3);
        Assert.True(Vector3.Dot(jugador.up, jugador.position.normalized) > 0.999f);
        Jugar("D 30");
        Assert.True(jugador.position.z < -1);
        jugador.localScale = new Vector3(1, 2, 1);
        Jugar("-");
        // With y scale 2, the distance from the centre becomes 11 instead of 10.5.
        Assert.Equal(11, jugador.position.magnitude, 3);
    }

    [Fact]
    public void camara_activa_y_linea_de_tiempo_del_trigger()
    {
        Motor.Cargar("Esfera");
        Jugar("-");
        // EnVivo gives the live virtual camera.
        Assert.Equal("camara virtual 1", CinemachineVirtualCameraBase.EnVivo().name);
        PlayableDirector linea = De<PlayableDirector>("trigger");
        Hasta("W", () => salida.Contains("se reproduce: trigger"));
        Jugar("- 20");
        // About 20 steps after Play the time is near 0.4, about 0.02 per step.
        Assert.InRange(linea.time, 0.38, 0.44);
        Hasta("S", () => linea.time > 20);
        // When the time first exceeds 20 it reads 27 to one decimal place, so it jumped rather
        // than grew by one step.
        Assert.Equal(27, linea.time, 1);
    }
}
