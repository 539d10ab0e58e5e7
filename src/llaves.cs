/*
 * Shows the texto object while a Player-tagged collider is inside this 2D trigger and hides it
 * when the collider leaves.
 */
using UnityEngine;

public class llaves : MonoBehaviour
{
    public GameObject texto;

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            texto.gameObject.SetActive(true);

        }
    }
    void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            // Reactivating on every stay frame brings the text back if something else hid it while
            // the player is inside.
            texto.gameObject.SetActive(true);

        }
    }
    void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            texto.gameObject.SetActive(false);

        }
    }
}
