/*
 * Loads saved progress when the scene starts. It reads the music volume and the upgrade, key and
 * checkpoint flags from PlayerPrefs and copies them into public int fields that MonkMovement and
 * gestion_vidas read. It adds one life to the scene's MonkMovement for each life upgrade and
 * places the monk at the saved checkpoint. Each frame it removes the door once both keys are held,
 * and guardar_ajustes writes the music slider back under the key that Start reads.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;

public class GameEvent : MonoBehaviour
{
    /// <summary>
    /// Each flag is 0 or 1. Start sets it to 1 when its PlayerPrefs key holds any non-zero value
    /// and never sets it back to 0.
    /// </summary>
    public int salto = 0;
    public int atacar = 0;
    public int vida1 = 0;
    public int vida2 = 0;
    public int daño1 = 0;
    public int daño2 = 0;
    public int llave1 = 0;
    public int llave2 = 0;

    public float musica=0;


    public string punto_control;

    public GameObject monk;
    public MonkMovement a;

    public GameObject puerta;
    public GameObject puerta_texto;

    public AudioSource ost_1;
    public AudioSource ost_2;
    public Slider sldmusica;
    public GameObject menu_op;
 



    // Start is called before the first frame update
    void Start()
    {
      
        a = FindObjectOfType<MonkMovement>();
        float musica_;
        // -1 means no volume was saved. In that case both tracks keep their Inspector volume, and
        // the slider mirrors it.
        musica_ = PlayerPrefs.GetFloat("musica", -1);
        Debug.Log(musica_);
        if (musica_!=-1)
        {
            ost_1.volume = musica_;
            ost_2.volume = musica_;
        }
        sldmusica.value = ost_1.volume;
        


        if (PlayerPrefs.GetInt("salto", 0) != 0)//Si hemos activado el salto el getkey == 1
        {
            salto = 1;
        }
        if (PlayerPrefs.GetInt("atacar", 0) != 0)
        {
            atacar = 1;
        }

        if (PlayerPrefs.GetInt("vida1", 0) != 0)
        {
            vida1 = 1;
            // Each extra-life upgrade raises the starting 3 lives by one, up to 5.
            a.vida += 1;
        }
        if (PlayerPrefs.GetInt("vida2", 0) != 0)
        {
            vida2 = 1;
            a.vida += 1;
        }

        if (PlayerPrefs.GetInt("daño1", 0) != 0)
        {
            daño1 = 1;
        }
        if (PlayerPrefs.GetInt("daño2", 0) != 0) {
            daño2 = 1;
        }

        if (PlayerPrefs.GetInt("llave1", 0) != 0)
        {
            llave1 = 1;
        }

        if (PlayerPrefs.GetInt("llave2", 0) != 0)
        {
            llave2 = 1;
        }

        string punto_control_ = PlayerPrefs.GetString("punto_control", "no hay");

        // Checkpoint "1" and the missing-key default both use the first spawn position. Any other
        // string matches no case, so the monk keeps its position in the scene.
        switch (punto_control_)
        {
            case "no hay":
                monk.transform.position = new Vector3(-245.56f, -5.95f, 0);
                break;
            case "1":
                monk.transform.position = new Vector3(-245.56f, -5.95f, 0);
                break;
            case "2":
                monk.transform.position = new Vector3(-44.34f, -5.48f, 0);
                break;
            case "3":
                monk.transform.position = new Vector3(168.0301f, 2.402238f, 0);
                break;
            case "4":
                monk.transform.position = new Vector3(319.46f, 3.52f, 0);
                break;
            case "5":
                monk.transform.position = new Vector3(593.65f, 0.3f, 0);
                break;
        }

    }

    private void Update()
    {
        // Both key flags stay 1 once set, so this check holds every frame from the first frame
        // after the second key is set.
        if (llave1 == 1 && llave2 == 1)
        {
            Destroy(puerta);
            Destroy(puerta_texto);
        }
    }

    public void guardar_ajustes()
    {
        menu_op.SetActive(false);
        // The value is stored under "musica", the key Start reads, so the chosen volume is
        // restored the next time the scene loads.
        PlayerPrefs.SetFloat("musica", sldmusica.value);

        ost_1.volume = sldmusica.value;
        ost_2.volume= sldmusica.value;
    }

}
