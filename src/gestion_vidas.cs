/*
 * Redraws the life icons every frame from the monk's vida. Slots up to vida show their _si object
 * and higher slots show their _no object. Slots 4 and 5 are shown or hidden depending on the
 * GameEvent life-upgrade flags, which decide how many extra lives GameEvent.Start adds.
 */
using UnityEngine;

/// <summary>
/// Draws the life icons from MonkMovement.vida; slot 4 exists with either of the vida1 and vida2
/// upgrades, slot 5 only with both.
/// </summary>
public class gestion_vidas : MonoBehaviour
{
    /// <summary>
    /// Taken from the monk object in Start; its vida selects the switch case.
    /// </summary>
    MonkMovement monk_vidas;
    public GameObject monk;
    public GameEvent game;
    public GameObject habilidades;


    public GameObject vida1_si;
    public GameObject vida1_no;
    public GameObject vida2_si;
    public GameObject vida2_no;
    public GameObject vida3_si;
    public GameObject vida3_no;
    public GameObject vida4_si;
    public GameObject vida4_no;
    public GameObject vida5_si;
    public GameObject vida5_no;

    // Start is called before the first frame update
    void Start()
    {
        monk_vidas = monk.GetComponent<MonkMovement>();
        // Replaces any Inspector value of game with the GameEvent on habilidades.
        game = habilidades.GetComponent<GameEvent>();
    }

    // Update is called once per frame
    void Update()
    {
        // Values outside 1 to 5, such as 0 or below after death, match no case, so the icons keep
        // whatever the last matching frame set.
        switch (monk_vidas.vida)
        {
            case 1:
                {
                    vida1_si.SetActive(true);
                    vida1_no.SetActive(false);
                    vida2_no.SetActive(true);
                    vida2_si.SetActive(false);
                    vida3_no.SetActive(true);
                    vida3_si.SetActive(false);
                    // With any life upgrade, slot 4 shows its _no object. Slot 5 shows _no only
                    // when both upgrades are owned and is hidden otherwise.
                    if (game.vida2 == 1 || game.vida1 == 1)
                    {
                        vida4_no.SetActive(true);
                        vida4_si.SetActive(false);
                    }
                    if (game.vida2 == 1 && game.vida1 == 1)
                    {
                        vida5_no.SetActive(true);
                        vida5_si.SetActive(false);
                    }
                    if (game.vida2 == 0 || game.vida1 == 0)
                    {
                        vida5_no.SetActive(false);
                        vida5_si.SetActive(false);
                    }
                    // Without either upgrade, slot 4 is hidden entirely.
                    if (game.vida1 == 0 && game.vida2 == 0)
                    {
                        vida4_no.SetActive(false);
                        vida4_si.SetActive(false);
                    }
                }
                break;
            // Example: with only vida1 owned and vida 2, slots 1 and 2 show _si, slots 3 and 4
            // show _no, and slot 5 is hidden.
            case 2:
                {
                    vida1_si.SetActive(true);
                    vida1_no.SetActive(false);
                    vida2_no.SetActive(false);
                    vida2_si.SetActive(true);
                    vida3_no.SetActive(true);
                    vida3_si.SetActive(false);
                    if (game.vida2 == 1 || game.vida1 == 1)
                    {
                        vida4_no.SetActive(true);
                        vida4_si.SetActive(false);
                    }
                    if (game.vida2 == 1 && game.vida1 == 1)
                    {
                        vida5_no.SetActive(true);
                        vida5_si.SetActive(false);
                    }
                    if (game.vida2 == 0 || game.vida1 == 0)
                    {
                        vida5_no.SetActive(false);
                        vida5_si.SetActive(false);
                    }
                    if (game.vida1 == 0 && game.vida2 == 0)
                    {
                        vida4_no.SetActive(false);
                        vida4_si.SetActive(false);
                    }
                }
                break;
            case 3:
                {
                    vida1_si.SetActive(true);
                    vida1_no.SetActive(false);
                    vida2_no.SetActive(false);
                    vida2_si.SetActive(true);
                    vida3_no.SetActive(false);
                    vida3_si.SetActive(true);
                    if (game.vida2 == 1 || game.vida1 == 1)
                    {
                        vida4_no.SetActive(true);
                        vida4_si.SetActive(false);
                    }
                    // The slot 4 and 5 rules match the cases above. The four conditions form
                    // mutually exclusive pairs, so their different order here changes nothing.
                    if (game.vida2 == 0 || game.vida1 == 0)
                    {
                        vida5_no.SetActive(false);
                        vida5_si.SetActive(false);
                    }
                    if (game.vida1 == 0 && game.vida2 == 0)
                    {
                        vida4_no.SetActive(false);
                        vida4_si.SetActive(false);
                    }
                    if (game.vida2 == 1 && game.vida1 == 1)
                    {
                        vida5_no.SetActive(true);
                        vida5_si.SetActive(false);
                    }
                }
                break;
            case 4:
                {
                    // A vida of 4 changes icons only when at least one life upgrade is owned;
                    // otherwise this frame leaves every icon as it was.
                    if (game.vida2 == 1 || game.vida1 == 1)
                    {
                        vida1_si.SetActive(true);
                        vida1_no.SetActive(false);
                        vida2_no.SetActive(false);
                        vida2_si.SetActive(true);
                        vida3_no.SetActive(false);
                        vida3_si.SetActive(true);
                        vida4_no.SetActive(false);
                        vida4_si.SetActive(true);
                        if (game.vida2 == 1 && game.vida1 == 1)
                        {
                            vida5_no.SetActive(true);
                            vida5_si.SetActive(false);
                        }
                        // With only one upgrade, slot 4 is the last slot, so slot 5 is hidden.
                        if (game.vida2 == 0 || game.vida1 == 0)
                        {
                            vida5_no.SetActive(false);
                            vida5_si.SetActive(false);
                        }

                    }
                }
                break;
            case 5:
                {
                    // Five lives are drawn only when both upgrades are owned, and then every slot
                    // shows _si.
                    if (game.vida2 == 1 && game.vida1 == 1)
                    {
                        vida1_si.SetActive(true);
                        vida1_no.SetActive(false);
                        vida2_no.SetActive(false);
                        vida2_si.SetActive(true);
                        vida3_no.SetActive(false);
                        vida3_si.SetActive(true);
                        vida4_no.SetActive(false);
                        vida4_si.SetActive(true);
                        vida5_no.SetActive(false);
                        vida5_si.SetActive(true);

                    }
                }
                break;
        }
    }
}
