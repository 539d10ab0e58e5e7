/*
 * Tests for the level scene: walking and jumping, crouching, hits and damage upgrades, zones that
 * grant skills, extra lives, checkpoints, the door, life icons, contact damage with the death
 * menu, pause, the boss intro and text zones. Each test sets PlayerPrefs before loading, because
 * the level reads them as it starts. Hasta keeps pressing keys until a condition holds or fails
 * the test.
 */
using UnityEngine;
using Xunit;

public class PruebasNivel : Prueba
{
    static float Y => Motor.Buscar("Monk").transform.position.y;

    [Fact]
    public void camina_y_salta_solo_con_el_salto()
    {
        Motor.Cargar("Nivel");
        Jugar("- 30");
        // The 30 idle steps let the monk settle, so suelo is the height of the ground.
        float suelo = Y;
        Jugar("D 26");
        // Holding D for 26 steps moves 4 units right of the start at −245.56, and the left arrow
        // brings it back to about the start.
        Assert.Equal(-241.56f, X("Monk"), 2);
        Jugar("LeftArrow 26");
        Assert.InRange(X("Monk"), -245.5f, -245.3f);
        // Without the salto skill, Space does nothing, so the height stays at the ground.
        Jugar("Space", "- 10");
        Assert.Equal(suelo, Y, 2);

        PlayerPrefs.SetInt("salto", 1);
        Motor.Cargar("Nivel");
        Jugar("- 30", "Space", "- 10");
        Assert.True(Y > suelo + 0.5f);
        // Landing clears the jump: the monk stays down until Space again.
        Jugar("- 40");
        Assert.Equal(suelo, Y, 2);
        Jugar("Space", "- 10");
        Assert.True(Y > suelo + 0.5f);
    }

    [Fact]
    public void agacharse_apaga_la_caja_del_monje()
    {
        Motor.Cargar("Nivel");
        Jugar("- 20", "S 3");
        // While crouching, the monk's box collider is off; it is back on two steps after S is
        // released.
        Assert.Equal("crouch", De<Animator>("Monk").estado);
        Assert.False(De<BoxCollider2D>("Monk").enabled);
        Jugar("- 2");
        Assert.True(De<BoxCollider2D>("Monk").enabled);
    }

    [Fact]
    public void el_golpe_quita_uno_mas_las_mejoras_y_no_durante_punch()
    {
        Guardado("2", "atacar", "daño1");
        Motor.Cargar("Nivel");
        EsqueletoIA esqueleto = De<EsqueletoIA>("esqueleto");
        Hasta("D", () => X("esqueleto") - X("Monk") < 1.5f);
        Jugar("Mouse0", "-");
        // Life 3 minus a blow of 1 plus daño1 leaves 1. The second click, while the punch
        // animation still plays, does no damage.
        Assert.Equal(1, esqueleto.vida);
        Jugar("Mouse0", "-");
        Assert.Equal(1, esqueleto.vida);
        Assert.Equal("punch", De<Animator>("Monk").estado);
    }

    [Fact]
    public void sin_atacar_no_golpea()
    {
        Guardado("2");
        Motor.Cargar("Nivel");
        Hasta("D", () => X("esqueleto") - X("Monk") < 1.5f);
        Jugar("Mouse0", "-");
        // Without atacar, Mouse0 leaves the skeleton at its full life of 3.
        Assert.Equal(3, De<EsqueletoIA>("esqueleto").vida);
    }

    [Fact]
    public void la_zona_muestra_su_texto_y_E_da_la_habilidad()
    {
        Motor.Cargar("Nivel");
        Hasta("D", () => Activo("pulsa E: salto"));
        Assert.False(Activo("conseguido: salto"));
        // E while in the zone both sets the GameEvent field and saves the skill.
        Jugar("D+E 2");
        Assert.True(Activo("conseguido: salto"));
        Assert.Equal(1, Juego.salto);
        Assert.Equal(1, PlayerPrefs.GetInt("salto"));
        Hasta("D", () => !Activo("pulsa E: salto"));
        Assert.False(Activo("conseguido: salto"));
    }

    [Fact]
    public void vidas_extra_una_vez_y_el_punto_de_control_las_repone()
    {
        Motor.Cargar("Nivel");
        Hasta("D", () => Activo("pulsa E: vida1"));
        // Holding E for 20 steps still adds one life only: 3 becomes 4.
        Jugar("E 20");
        Assert.Equal(4, Monje.vida);
        Hasta("D", () => Activo("pulsa E: vida2"));
        Jugar("E 5");
        Assert.Equal(5, Monje.vida);
        Monje.vida = 1;
        Hasta("D", () => Activo("pulsa E: punto_control_2"));
        Jugar("E");
        // The checkpoint restores life to 3 plus vida1 plus vida2 (here 5) and saves the
        // checkpoint and the partida flag.
        Assert.Equal(5, Monje.vida);
        Assert.Equal("2", PlayerPrefs.GetString("punto_control"));
        Assert.Equal("Si", PlayerPrefs.GetString("partida"));

        // Without vida1: 4 with vida2, 3 with neither.
        foreach (int vida2 in new[] { 1, 0 })
        {
            Guardado("2");
            PlayerPrefs.SetInt("vida1", 0);
            PlayerPrefs.SetInt("vida2", vida2);
            Motor.Cargar("Nivel");
            Monje.vida = 1;
            Hasta("D", () => Activo("pulsa E: punto_control_2"));
            Jugar("E");
            Assert.Equal(3 + vida2, Monje.vida);
        }
    }

    [Fact]
    public void con_las_dos_llaves_se_abre_la_puerta()
    {
        Motor.Cargar("Nivel");
        Hasta("D", () => Activo("pulsa E: llave1"));
        Jugar("E");
        // One key leaves the door; the second removes it and its text.
        Assert.NotNull(Motor.Buscar("puerta"));
        Hasta("D", () => Activo("pulsa E: llave2"));
        Jugar("E", "-");
        Assert.Null(Motor.Buscar("puerta"));
        Assert.Null(Motor.Buscar("texto puerta: hacen falta las dos llaves"));
    }

    [Fact]
    public void los_iconos_siguen_las_vidas()
    {
        Motor.Cargar("Nivel");
        Jugar("-");
        // With no upgrades there are three slots: the fourth shows neither its full nor its empty
        // icon. At life 2 the third slot switches to its empty icon.
        Assert.True(Activo("vida3_si") && !Activo("vida4_si") && !Activo("vida4_no"));
        Monje.vida = 2;
        Jugar("-");
        Assert.True(Activo("vida2_si") && Activo("vida3_no") && !Activo("vida3_si"));
    }

    [Theory]
    [InlineData(1, 0, 3, "vida3_si vida4_no", "vida5_no vida5_si")]
    [InlineData(0, 1, 1, "vida1_si vida2_no vida3_no vida4_no", "vida4_si vida5_no vida5_si")]
    [InlineData(1, 1, 3, "vida3_si vida4_no vida5_no", "vida4_si")]
    [InlineData(1, 1, 5, "vida4_si vida5_si", "vida5_no")]
    [InlineData(1, 0, 5, "vida4_si", "vida5_no vida5_si")]
    public void iconos_segun_vidas_y_mejoras(int vida1, int vida2, int vida, string activos, string ocultos)
    {
        // Each upgrade adds a slot: vida1 or vida2 alone gives 4, and both give 5. The last row
        // has life 5 with one upgrade: slot 4 is full and no fifth icon shows.
        PlayerPrefs.SetInt("vida1", vida1);
        PlayerPrefs.SetInt("vida2", vida2);
        Motor.Cargar("Nivel");
        Jugar("-");
        Monje.vida = vida;
        Jugar("-");
        foreach (string icono in activos.Split(' ')) Assert.True(Activo(icono), icono);
        foreach (string icono in ocultos.Split(' ')) Assert.False(Activo(icono), icono);
    }

    [Fact]
    public void tocar_un_enemigo_quita_una_vida_cada_08_s_y_a_cero_el_menu_de_muerte()
    {
        Guardado("2");
        Motor.Cargar("Nivel");
        Hasta("D", () => Monje.vida < 3);
        // The first contact takes exactly one life: 3 becomes 2.
        Assert.Equal(2, Monje.vida);
        Jugar("- 38");
        Assert.True(Monje.vida >= 1);
        Monje.vida = 0;
        Jugar("-");
        // Life 0 opens the death menu, and Reaparecer reloads the level with life 3.
        Assert.True(Activo("menu muerte"));
        Jugar("click Reaparecer");
        Assert.Equal("Nivel", Motor.EscenaActual);
        Assert.Equal(3, Monje.vida);
        // Dying while running stops the monk.
        Jugar("D 5");
        Monje.vida = 0;
        Jugar("D");
        float x = X("Monk");
        Jugar("D 5");
        Assert.Equal(x, X("Monk"));
        // Salir al menu returns to the Menu scene.
        Jugar("click Salir al menu");
        Assert.Equal("Menu", Motor.EscenaActual);
    }

    [Fact]
    public void el_contacto_continuo_quita_una_vida_por_intervalo()
    {
        Guardado("3");
        Motor.Cargar("Nivel");
        Monje.vida = 9;
        Jugar("- 10");
        // The monk stands on the walking enemy's way: it keeps touching once it arrives.
        Hasta("-", () => Monje.vida < 9, 4000);
        // The second loss comes 40 or 41 steps after the step that saw the first.
        Jugar("- 39");
        Assert.Equal(8, Monje.vida);
        Jugar("- 2");
        Assert.Equal(7, Monje.vida);
    }

    [Fact]
    public void pausa_con_escape_y_sus_opciones()
    {
        Motor.Cargar("Nivel");
        Jugar("Escape", "- 20", "Escape");
        // After Escape, 20 steps and Escape, the pause menu is open; Escape after 40 more steps
        // closes it.
        Assert.True(Activo("menu pausa"));
        Jugar("- 40", "Escape");
        Assert.False(Activo("menu pausa"));
        Jugar("- 30", "Escape", "click Continuar");
        Assert.False(Activo("menu pausa"));
        Jugar("Escape", "click Opciones", "slide Musica 0.5", "click Guardar");
        Assert.False(Activo("menu opciones"));
        // Saving the options from pause writes musica and applies it to both level tracks.
        Assert.Equal(0.5f, PlayerPrefs.GetFloat("musica"));
        Assert.Equal((0.5f, 0.5f), (Juego.ost_1.volume, Juego.ost_2.volume));
    }

    [Fact]
    public void la_presentacion_del_jefe()
    {
        Guardado("5", "llave1", "llave2");
        Motor.Cargar("Nivel");
        Hasta("D", () => X("Monk") > 599.7f);
        Jugar("-");
        Assert.True(Activo("presentacion jefe"));
        // Entering the boss area swaps the music: ost_1 stops and ost_2 plays.
        Assert.False(Juego.ost_1.isPlaying);
        Assert.True(Juego.ost_2.isPlaying);
        // The intro is still shown 149 steps in, counting the one that showed it, and is hidden
        // within 2 more.
        Jugar("- 148");
        Assert.True(Activo("presentacion jefe"));
        Jugar("- 2");
        Assert.False(Activo("presentacion jefe"));
    }

    [Fact]
    public void zonas_de_texto()
    {
        Motor.Cargar("Nivel");
        // Each text zone shows its text while the monk is inside and hides it once the monk walks
        // past.
        Hasta("D", () => Activo("texto llaves: busca las dos llaves"));
        Hasta("D", () => !Activo("texto llaves: busca las dos llaves"));
        Hasta("D", () => Activo("texto persona: hola, monje"));
        Hasta("D", () => !Activo("texto persona: hola, monje"));
    }
}
