/*
 * Shows texto while a Player-tagged collider is inside this 2D trigger and hides it on exit. The
 * empty Start adds no behaviour.
 */
using UnityEngine;

public class texto_personas : MonoBehaviour
{
    public GameObject texto;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            // texto is already a GameObject, so .gameObject returns the same object.
            texto.gameObject.SetActive(true);

        }
    }
    void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            // Reactivating each stay frame keeps the text shown while the player remains inside.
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
