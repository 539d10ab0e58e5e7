/*
 * Shows the texto canvas when a Player-tagged collider enters this 2D trigger. While it stays and
 * E is held, the code shows texto_habilidad and applies the entry named by habilidad: it sets a
 * flag on the shared GameEvent to 1 and writes the same key to PlayerPrefs, so the flag outlives
 * the session. Checkpoint entries store the checkpoint number and reset monk.vida from the two
 * vida flags. Leaving the trigger hides both canvases.
 */
using UnityEngine;

public class habilidades : MonoBehaviour
{
    /// <summary>
    /// monk and ability are overwritten in Start with the first instance found in the scene, so
    /// values set in the Inspector are not kept.
    /// </summary>
    public MonkMovement monk;
    public GameEvent ability;
    /// <summary>
    /// habilidad picks the switch case and must match a case label exactly, including case and the
    /// ñ. Any other value makes E only show texto_habilidad.
    /// </summary>
    public string habilidad;
    public Canvas texto;
    public Canvas texto_habilidad;
    // Start is called before the first frame update
    void Start()
    {
        // If no GameEvent or MonkMovement exists, these stay null and pressing E throws once a
        // case touches them.
        ability = FindObjectOfType<GameEvent>();
        monk = FindObjectOfType<MonkMovement>();
    }
    /// <summary>
    /// Entering only shows the hint. Nothing is granted until the player is inside the trigger and
    /// E is held.
    /// </summary>
    void OnTriggerEnter2D(Collider2D player)
    {
        if (player.CompareTag("Player"))
        {
            texto.gameObject.SetActive(true);

        }
        
    }
    void OnTriggerStay2D(Collider2D other)
    {

        if (other.CompareTag("Player"))
        {
            // GetKey is true on every frame the key is held, so the chosen case runs again each
            // physics step while E stays down. Each case is written so that repeating it leaves
            // the same result.
            if (Input.GetKey("e"))
            {
                texto_habilidad.gameObject.SetActive(true);
                switch (habilidad)
                {
                    case "salto":
                        PlayerPrefs.SetInt("salto", 1);
                        ability.salto = 1;
                        break;
                    case "atacar":
                        ability.atacar = 1;
                        PlayerPrefs.SetInt("atacar", 1);

                        break;
                    // The flag check makes the extra point of monk.vida apply only once. After the
                    // first pass vida1 is 1, so repeated frames, later presses or another zone
                    // with the same habilidad add nothing.
                    case "vida1":
                        if(ability.vida1 == 0)
                        {
                            monk.vida += 1;

                        }
                        ability.vida1 = 1;
                        PlayerPrefs.SetInt("vida1", 1);
                        break;
                    case "vida2":
                        // Same one-time guard as vida1, for the second flag.
                        if(ability.vida2== 0)
                        {
                            monk.vida += 1;

                        }
                        PlayerPrefs.SetInt("vida2", 1);
                        ability.vida2 = 1;
                        break;
                    case "daño1":
                        ability.daño1 = 1;
                        PlayerPrefs.SetInt("daño1", 1);
                        break;
                    case "daño2":
                        ability.daño2 = 1;
                        PlayerPrefs.SetInt("daño2", 1);
                        break;
                    case "llave1":
                        PlayerPrefs.SetInt("llave1", 1);
                        ability.llave1 = 1;
                        break;
                    case "llave2":
                        PlayerPrefs.SetInt("llave2", 1);
                        ability.llave2 = 1;
                        break;
                    // Saves "2" under punto_control, sets partida to "Si" and resets monk.vida to
                    // 3 plus one for each vida flag that is 1. The cases for 3, 4 and 5 repeat
                    // this logic and must be changed together.
                    case "punto_control_2":
                        PlayerPrefs.SetString("punto_control", "2");
                        PlayerPrefs.SetString("partida", "Si");

                        ability.punto_control = "2";
                        // Example: vida1 = 1 and vida2 = 0 fail this test, then pass vida1 == 1,
                        // giving 4. Both flags give 5, neither gives 3.
                        if (ability.vida1 == 1 && ability.vida2 == 1)
                        {
                            monk.vida = 5;

                        }
                        else
                        {
                            if (ability.vida1 == 1)
                            {
                                monk.vida = 4;

                            }
                            else
                            {
                                if (ability.vida2 == 1)
                                {
                                    monk.vida = 4;

                                }
                                else
                                {
                                    monk.vida = 3;

                                }

                            }

                        }
                        break;
                    case "punto_control_3":
                        // The write order differs from the case above but has no effect, because
                        // all writes happen in the same frame.
                        PlayerPrefs.SetString("punto_control", "3");
                        ability.punto_control = "3";
                        PlayerPrefs.SetString("partida", "Si");
                        if (ability.vida1 == 1 && ability.vida2 == 1)
                        {
                            monk.vida = 5;

                        }
                        else
                        {
                            if (ability.vida1 == 1)
                            {
                                monk.vida = 4;

                            }
                            else
                            {
                                if (ability.vida2 == 1)
                                {
                                    monk.vida = 4;

                                }
                                else
                                {
                                    monk.vida = 3;

                                }

                            }

                        }
                        break;
                    case "punto_control_4":
                        PlayerPrefs.SetString("punto_control", "4");
                        PlayerPrefs.SetString("partida", "Si");
                        ability.punto_control = "4";
                        if (ability.vida1 == 1 && ability.vida2 == 1)
                        {
                            monk.vida = 5;

                        }
                        else
                        {
                            if (ability.vida1 == 1)
                            {
                                monk.vida = 4;

                            }
                            else
                            {
                                if (ability.vida2 == 1)
                                {
                                    monk.vida = 4;

                                }
                                else
                                {
                                    monk.vida = 3;

                                }

                            }

                        }
                        break;
                    case "punto_control_5":
                        PlayerPrefs.SetString("punto_control", "5");
                        PlayerPrefs.SetString("partida", "Si");
                        ability.punto_control = "5";
                        if (ability.vida1 == 1 && ability.vida2 == 1)
                        {
                            monk.vida = 5;

                        }
                        else
                        {
                            if (ability.vida1 == 1)
                            {
                                monk.vida = 4;

                            }
                            else
                            {
                                if (ability.vida2 == 1)
                                {
                                    monk.vida = 4;

                                }
                                else
                                {
                                    monk.vida = 3;

                                }

                            }

                        }
                        break;

                }

            }
        }
    }
    void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            texto.gameObject.SetActive(false);
            // Nothing else in this class hides texto_habilidad, so after E is pressed it stays
            // visible until the player leaves.
            texto_habilidad.gameObject.SetActive(false);

        }
    }
}
