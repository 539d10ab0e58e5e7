/*
 * Tracks the boss's health. When it reaches zero, the script plays the death animation, shows the
 * final object after three seconds and, after ten, returns to the Menu scene with PlayerPrefs
 * wiped.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Boss_health : MonoBehaviour
{
    public int vida = 20;

    public bool muerte = false;

    private Animator animator;
    public GameObject final;

    private void Start()
    {
        animator = GetComponent<Animator>();
    }

    private void Update()
    {
        // Checked every frame; muerte becomes true on the first death, so the sequence runs only
        // once.
        Die(muerte);
    }
    public void final_()
    {
        final.SetActive(true);
    }
    public void menu_prin()
    {
        SceneManager.LoadScene("Menu");
        // This still runs because LoadScene finishes loading at the end of the frame, not at once.
        PlayerPrefs.DeleteAll();
    }
    public void Die(bool death)
    {
        if (vida <= 0 && death == false)
        {
            Invoke("final_",3f);
            Invoke("menu_prin",10f);
            animator.SetTrigger("Death");
            muerte = true;
            // Making both colliders triggers and the body kinematic stops the corpse from blocking
            // or being pushed.
            gameObject.GetComponent<BoxCollider2D>().isTrigger = true;
            gameObject.GetComponent<CircleCollider2D>().isTrigger = true;
            GetComponent<Rigidbody2D>().isKinematic = true;
        }
    }
}
