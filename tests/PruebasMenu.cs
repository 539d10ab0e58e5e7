/*
 * Tests for the menu scene. Each test presses E to leave the title, clicks buttons by their text
 * and checks which panels are active. It also checks the current scene and what PlayerPrefs holds
 * after new game, continue, options and quit.
 */
using UnityEngine;
using Xunit;

public class PruebasMenu : Prueba
{
    [Fact]
    public void E_muestra_el_menu_de_inicio()
    {
        Motor.Cargar("Menu");
        Jugar("- 5");
        Assert.True(Activo("Pulsa E"));
        Jugar("E");
        Assert.False(Activo("Pulsa E"));
        Assert.True(Activo("menu inicio"));
    }

    [Fact]
    public void nueva_partida_sin_guardar_carga_el_nivel()
    {
        Motor.Cargar("Menu");
        // With no saved game, New game loads the level at once, with no confirmation.
        Jugar("E", "click Nueva partida");
        Assert.Equal("Nivel", Motor.EscenaActual);
        Jugar("-");
        // The last argument rounds both values to one decimal place; −245.56 is the monk's
        // starting x.
        Assert.Equal(-245.56f, X("Monk"), 1);
    }

    [Fact]
    public void con_partida_pide_confirmacion_y_si_borra_lo_guardado()
    {
        Guardado("3", "salto", "llave1");
        Motor.Cargar("Menu");
        Jugar("E", "click Nueva partida");
        Assert.True(Activo("Ya hay una partida: ¿empezar de nuevo?"));
        Assert.False(Activo("menu inicio"));
        Jugar("click No");
        Assert.True(Activo("menu inicio"));
        Assert.False(Activo("Ya hay una partida: ¿empezar de nuevo?"));
        Jugar("click Nueva partida", "click Si", "-");
        Assert.Equal("Nivel", Motor.EscenaActual);
        // The defaults differ from the expected values. A 0 therefore shows that salto and llave1
        // were written as 0, not removed, and "no hay" shows that punto_control no longer holds a
        // string.
        Assert.Equal(0, PlayerPrefs.GetInt("salto", 1));
        Assert.Equal(0, PlayerPrefs.GetInt("llave1", 1));
        Assert.Equal("no hay", PlayerPrefs.GetString("punto_control", "no hay"));
        Assert.Equal(0, Juego.salto);
        Assert.Equal(-245.56f, X("Monk"), 1);
    }

    [Fact]
    public void continuar_restaura_la_partida()
    {
        Guardado("4", "salto", "atacar", "vida1", "llave2");
        PlayerPrefs.SetFloat("musica", 0.3f);
        Motor.Cargar("Menu");
        Jugar("E");
        Assert.True(Activo("Continuar"));
        Assert.False(Activo("Continuar (sin partida)"));
        Jugar("click Continuar", "-");
        Assert.Equal("Nivel", Motor.EscenaActual);
        // Skills come from the save, and vida2, never saved, reads 0. Life 4 is the base 3 plus
        // vida1.
        Assert.Equal((1, 1, 1, 0, 1), (Juego.salto, Juego.atacar, Juego.vida1, Juego.vida2, Juego.llave2));
        Assert.Equal(4, Monje.vida);
        // Both level tracks take the saved musica volume, and the monk starts at checkpoint 4's x.
        Assert.Equal((0.3f, 0.3f), (Juego.ost_1.volume, Juego.ost_2.volume));
        Assert.Equal(319.46f, X("Monk"), 1);
        // Saving the options unchanged keeps the saved volume.
        Jugar("Escape", "click Opciones", "click Guardar");
        Assert.Equal(0.3f, PlayerPrefs.GetFloat("musica"));
    }

    [Fact]
    public void sin_partida_continuar_no_se_puede_pulsar()
    {
        Motor.Cargar("Menu");
        // With no save, the click has no effect; the disabled variant of the button is the one
        // shown.
        Jugar("E", "click Continuar");
        Assert.Equal("Menu", Motor.EscenaActual);
        Assert.True(Activo("Continuar (sin partida)"));
    }

    [Fact]
    public void opciones_guardan_la_musica_y_aplican_el_sonido()
    {
        PlayerPrefs.SetFloat("musica", 0.3f);
        Motor.Cargar("Menu");
        Jugar("E", "click Opciones", "click Guardar");
        Assert.Equal(0.3f, PlayerPrefs.GetFloat("musica"));
        // Guardar writes musica to PlayerPrefs and applies both sliders to the menu's music and
        // sound sources.
        Jugar("slide Musica 0.4", "slide Sonido 0.2", "click Guardar");
        Assert.Equal(0.4f, PlayerPrefs.GetFloat("musica"));
        Assert.Equal(0.4f, De<AudioSource>("musica menu").volume);
        Assert.Equal(0.2f, De<AudioSource>("sonidos").volume);
        // Salir inside the options only closes that panel; the program goes on.
        Jugar("click Salir");
        Assert.False(Activo("menu opciones"));
        Assert.False(Motor.Terminado);
    }

    [Fact]
    public void salir_termina_el_programa()
    {
        Motor.Cargar("Menu");
        Jugar("E", "click Salir");
        Assert.True(Motor.Terminado);
        // This line is written by Application.Quit.
        Assert.Contains("fin del juego", salida);
    }
}
