/*
 * Runs the title, pause, death and options menus. Start uses the "partida" preference to choose
 * which continue button is shown, and the button handlers load scenes or toggle panels. Starting a
 * new game over an existing save first asks for confirmation, then clears the progress keys that
 * GameEvent.Start reads.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Menu : MonoBehaviour
{
    [Header ("Textos GUI")]
    public GameObject menu;
    public GameObject opciones;
    public GameObject nueva_partida_existe;
    public GameObject boton_continuar_partida;
    public GameObject boton_continuar_partida_no;
    public string partida;

    [Header("Menu ESC")]
    public GameObject menu_esc;
    public GameObject menu_opciones;
    public MonkMovement monk;
    [Header("Menu muerte")]
    public GameObject menu_muerte;

    [Header("Menu opciones")]
    public Slider sldmusica;
    public Slider sldsonido;
    public AudioSource audio_musica;
    public AudioSource audio_sonido;

    // Start is called before the first frame update
    void Start()
    {
        // A saved music volume shows on the slider, so saving without moving it keeps that volume.
        sldmusica.value = PlayerPrefs.GetFloat("musica", sldmusica.value);
        partida = PlayerPrefs.GetString("partida", "No");
        // Only the exact string "Si" enables continuing; a missing key reads as "No".
        if (partida.Equals("Si"))
        {
            boton_continuar_partida.SetActive(true);
            boton_continuar_partida_no.SetActive(false);
        }
        else
        {
            boton_continuar_partida.SetActive(false);
            boton_continuar_partida_no.SetActive(true);
        }
           
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void iniciar_partida(string nombre_escena)
    {
        // Any value other than "No" swaps the main menu for the confirmation panel instead of
        // loading.
        if(partida.Equals("No"))
        {
            SceneManager.LoadScene(nombre_escena);
        }
        else
        {
            nueva_partida_existe.SetActive(true);
            menu.SetActive(false);
        }
        
    }

    public void continuar_partida(string nombre_escena)
    {
        SceneManager.LoadScene(nombre_escena);
    }

    public void boton_si_nueva_partida(string nombre_escena)
    {
        // The scene load takes effect after this frame, so the resets below are written before the
        // new scene's GameEvent.Start reads them. Deleting the checkpoint key sends the monk to
        // the first spawn.
        SceneManager.LoadScene(nombre_escena);
        PlayerPrefs.SetInt("salto", 0);
        PlayerPrefs.SetInt("atacar", 0);
        PlayerPrefs.SetInt("vida1", 0);
        PlayerPrefs.SetInt("vida2", 0);
        PlayerPrefs.SetInt("daño1", 0);
        PlayerPrefs.SetInt("daño2", 0);
        PlayerPrefs.SetInt("llave1", 0);
        PlayerPrefs.SetInt("llave2", 0);
        PlayerPrefs.DeleteKey("punto_control");
    }

    public void boton_no_nueva_partida() {
        menu.gameObject.SetActive(true);
        nueva_partida_existe.SetActive(false);
    }

    public void btn_opciones()
    {
        menu_opciones.SetActive(true);
        
    }

    public void continuar()
    {
        monk = FindObjectOfType<MonkMovement>();
        
        // Clearing menu_active lets the next Escape press in MonkMovement open the pause menu
        // again.
        monk.menu_active = false;
        menu_esc.SetActive(false);
    }

    public void reaparecer(string nombre_escena)
    {
        SceneManager.LoadScene(nombre_escena);
    }

    public void salir_menu(string nombre_escena)
    {
        SceneManager.LoadScene(nombre_escena);
    }

    public void guardar_ajustes()
    {
        // Only the music value is stored. The sound slider is applied to audio_sonido for the
        // current scene alone.
        PlayerPrefs.SetFloat("musica",sldmusica.value);
        audio_musica.volume = sldmusica.value;
        audio_sonido.volume = sldsonido.value;

    }

    public void salir_ajustes()
    {
        menu_opciones.SetActive(false);
    }

    public void salir_menu_principal()
    {
        Application.Quit();
    }


}
