/*
 * Tests for the enemies. Each test writes a saved game with a checkpoint and skills to its own
 * PlayerPrefs file, loads the level or the boss scene, and steps it with the start program's
 * commands. It then checks positions, facing, life and the spawned objects. Spawns are counted
 * from the engine output lines, which the base class gathers into salida for the whole test, so
 * the counts include objects already destroyed.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PruebasEnemigos : Prueba
{
    /// <summary>
    /// Counts output lines equal to "creado: " plus the name; the tests use this as the number of
    /// spawns of that name so far.
    /// </summary>
    int Creados(string nombre) => salida.Count(l => l == "creado: " + nombre);

    // The monk with the attack and both damage upgrades, at a checkpoint.
    static void Armado(string punto_control)
    {
        // The prefs are written before Cargar, so the level reads the checkpoint and these skills
        // as it starts.
        Guardado(punto_control, "atacar", "daño1", "daño2", "llave1", "llave2");
        Motor.Cargar("Nivel");
        Jugar("-");
        // A high life keeps contact damage from ending the test while the monk is walked up to the
        // enemies.
        Monje.vida = 50;
    }

    void MuereEnEfecto(string enemigo)
    {
        // The enemy must be gone and exactly one "muerte" object spawned; that object still exists
        // 23 commands later and is gone 2 commands after that.
        Assert.Null(Motor.Buscar(enemigo));
        Assert.Equal(1, Creados("muerte"));
        Jugar("- 23");
        Assert.NotNull(Motor.Buscar("muerte"));
        Jugar("- 2");
        Assert.Null(Motor.Buscar("muerte"));
    }

    [Fact]
    public void el_esqueleto_patrulla_y_muere()
    {
        Armado("2");
        float minimo = 0, maximo = 0;
        bool mira_izquierda = false, mira_derecha = false;
        // Samples 300 steps: the patrol must reach about −3 and +3 (within 0.06), and the sign of
        // localScale.x must show it facing both ways.
        for (int i = 0; i < 300; i++)
        {
            Jugar("-");
            minimo = Mathf.Min(minimo, X("esqueleto"));
            maximo = Mathf.Max(maximo, X("esqueleto"));
            mira_izquierda |= Motor.Buscar("esqueleto").transform.localScale.x < 0;
            mira_derecha |= Motor.Buscar("esqueleto").transform.localScale.x > 0;
        }
        Assert.InRange(minimo, -3.06f, -2.94f);
        Assert.InRange(maximo, 2.94f, 3.06f);
        Assert.True(mira_izquierda && mira_derecha);

        // Base life is 3, and a blow takes 1 plus 1 for each of daño1 and daño2, so 3 in all and
        // this single hit kills.
        Hasta("D", () => X("esqueleto") - X("Monk") < 1.5f);
        Jugar("Mouse0", "-");
        MuereEnEfecto("esqueleto");
    }

    [Fact]
    public void el_ghoul_persigue_y_muere()
    {
        Armado("2");
        // Between 8 and 6 units away the ghoul waits at x 30; closer than 6 it starts moving left
        // toward the monk.
        Hasta("D", () => X("ghoul") - X("Monk") < 8);
        Jugar("- 10");
        Assert.Equal(30, X("ghoul"));
        Hasta("D", () => X("ghoul") - X("Monk") < 6);
        Jugar("- 5");
        Assert.True(X("ghoul") < 30);
        Hasta("-", () => X("ghoul") - X("Monk") < 1.5f);
        Jugar("Mouse0", "-");
        MuereEnEfecto("ghoul");
    }

    [Fact]
    public void el_fantasma_sube_y_baja_y_muere()
    {
        Armado("2");
        // Both start on the wrong side of the range being tested, so the first samples replace
        // them: y stays between about −6.5 and −3.5.
        float minimo = 0, maximo = -10;
        for (int i = 0; i < 200; i++)
        {
            Jugar("-");
            float y = Motor.Buscar("fantasma").transform.position.y;
            minimo = Mathf.Min(minimo, y);
            maximo = Mathf.Max(maximo, y);
        }
        Assert.InRange(minimo, -6.56f, -6.44f);
        Assert.InRange(maximo, -3.56f, -3.44f);
        // Life is set to 0 directly, and the next step must run the death.
        De<fantasma_IA>("fantasma").vida = 0;
        Jugar("-");
        MuereEnEfecto("fantasma");
    }

    [Fact]
    public void el_volador_sigue_sus_caminos_y_muere()
    {
        Armado("3");
        // At checkpoint 3 the walker's graphic starts facing left, with scale x −1.
        Assert.Equal(-1, Motor.Buscar("grafico caminante").transform.localScale.x);
        Jugar("- 50");
        Assert.True(X("volador") > 110);
        Assert.True(X("caminante") > 130);
        Hasta("A", () => X("Monk") - X("volador") < 1.5f);
        Jugar("Mouse0", "-", "-");
        Assert.Null(Motor.Buscar("volador"));
        Assert.Equal(1, Creados("muerte"));
        // The walker is now right of the monk and turns to face it.
        Jugar("- 5");
        Assert.Equal(1, Motor.Buscar("grafico caminante").transform.localScale.x);
    }

    [Fact]
    public void el_jefe_persigue_golpea_e_invoca_una_vez()
    {
        Armado("5");
        // Boss life 8 must spawn exactly two skeletons within 2 steps and no more over the next
        // 100.
        Hasta("D", () => X("Monk") > 600);
        De<Boss_health>("Jefe").vida = 8;
        Jugar("- 2");
        Assert.Equal(2, Creados("esqueleto del jefe"));
        Jugar("- 100");
        Assert.Equal(2, Creados("esqueleto del jefe"));
        Assert.True(X("esqueleto del jefe") < 620);
        foreach (GameObject esqueleto in Motor.Activos().Where(g => g.GetComponent<Esqueleto_IA_boss>() != null))
            esqueleto.GetComponent<Esqueleto_IA_boss>().vida = 0;
        Jugar("-");
        Assert.Equal(2, Creados("muerte"));
        Assert.Null(Motor.Buscar("esqueleto del jefe"));

        // The boss moves left toward the monk, and when a hit lands the monk is within 3 units and
        // loses exactly one life.
        Assert.True(X("Jefe") < 640);
        int vidas = Monje.vida;
        Hasta("-", () => Monje.vida < vidas);
        Assert.True(X("Jefe") - X("Monk") < 3);
        Assert.Equal(vidas - 1, Monje.vida);
        Jugar("-");
        Assert.Equal("atack_2", De<Animator>("Jefe").estado);
    }

    [Fact]
    public void la_muerte_del_jefe()
    {
        Armado("5");
        De<Boss_health>("Jefe").vida = 0;
        Jugar("-");
        // Life 0 switches to the Death state and turns the collider into a trigger. The victory
        // screen is off after 150 steps and on at the 151st. The scene is still Nivel after 500
        // steps and is Menu at the 501st. The saved game is then cleared.
        Assert.Equal("Death", De<Animator>("Jefe").estado);
        Assert.True(De<BoxCollider2D>("Jefe").isTrigger);
        Jugar("- 149");
        Assert.False(Activo("final: el monje ha vencido"));
        Jugar("-");
        Assert.True(Activo("final: el monje ha vencido"));
        Jugar("- 349");
        Assert.Equal("Nivel", Motor.EscenaActual);
        Jugar("-");
        Assert.Equal("Menu", Motor.EscenaActual);
        Assert.Equal("No", PlayerPrefs.GetString("partida", "No"));
        Assert.Equal(0, PlayerPrefs.GetInt("atacar"));
    }

    [Fact]
    public void Boss_IA_ataca_cada_segundo_y_quita_una_vida_cada_dos_golpes()
    {
        // Uses the boss scene alone, not the level.
        Guardado("5");
        Motor.Cargar("Jefe");
        Hasta("D", () => X("Monk") > 600);
        Monje.vida = 10;
        // Its Debug.Log("entra") marks each attack, after the monk's own at the boss intro.
        Hasta("-", () => salida.Count(l => l == "entra") == 2);
        // Once attacking, the boss faces left: flip is set and scale x is −1.
        Assert.True(De<Boss_IA>("Jefe").flip);
        Assert.Equal(-1, Motor.Buscar("Jefe").transform.localScale.x);
        // No life is lost in the 26 steps after the second attack, and one is lost within the 51
        // after those.
        Jugar("- 26");
        Assert.Equal(10, Monje.vida);
        Jugar("- 51");
        Assert.Equal(9, Monje.vida);
        De<Boss_health>("Jefe").vida = 8;
        Jugar("- 30");
        // Life 8 again gives exactly two skeletons, here within 30 steps, and none in the
        // following 50.
        Assert.Equal(2, Creados("esqueleto del jefe"));
        Jugar("- 50");
        Assert.Equal(2, Creados("esqueleto del jefe"));
    }
}
