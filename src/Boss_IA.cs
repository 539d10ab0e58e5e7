/*
 * Drives a boss that walks toward the player inside areaIA, faces them by mirroring its X scale,
 * and attacks when they are within rango_ataque. Attacks are timed with Invoke: the hit lands half
 * a second after the animation starts, and is_Atack clears the busy flag after one second, so at
 * most one attack starts per second. At 8 health or less, a second attack is triggered one time
 * only.
 */
using UnityEngine;

public class Boss_IA : MonoBehaviour
{
    public Transform player;
    public float speed = 5;
    public float areaIA;
    public float rango_ataque = 4;
    public bool flip;

    public float dano;
    public Vector2 atackRange = new Vector2(0.5f, 0.5f);
    private bool isAtack;

    public GameObject esqueleto;

    public Animator animator;
    private bool mitadvida;
    private int prueba;
    public LayerMask playerlayer;
    public Transform atackPoint;
    private Rigidbody2D boss;
    public Boss_health vida;

    private void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player").transform;
    }

    private void Update()
    {
        // mitadvida makes this fire once; without it the trigger would be set every frame while
        // health stays at or below 8.
        if (vida.vida <= 8 && mitadvida == false)
        {
            mitadvida = true;
            animator.SetTrigger("atack_2");
            Invoke("Atack2", 0.5f);
        }
        if (Vector2.Distance(transform.position, player.position) <= rango_ataque)
        {
            // isAtack blocks new attacks until is_Atack runs one second later.
            if (!isAtack)
            {
                isAtack = true;
                Debug.Log("entra");
                animator.SetBool("ataca", true);
                Invoke("Atack", 0.5f);
                Invoke("is_Atack", 1f);

            }
        }
        else if (Vector2.Distance(transform.position, player.position) <= areaIA)
        {
            // flip records whether the X scale is mirrored. With the boss at x=10, the player at
            // x=5 and flip false, the boss mirrors once; flip is then true and this branch stops
            // firing.
            if (transform.position.x >= player.position.x && flip == false)
            {
                Flip();
            }
            else if (transform.position.x <= player.position.x && flip == true)
            {
                Flip();
            }
            transform.position = Vector2.MoveTowards(transform.position, player.position, speed * Time.deltaTime);
        }
    }
    public void is_Atack()
    {
        isAtack = false;
        animator.SetBool("ataca", false);
    }
    public void Atack2()
    {
        // Summons two skeletons at the same fixed points as Boss_Weapon.Atack2.
        Instantiate(esqueleto, new Vector3(620.81f, -16.54f, 0), transform.rotation);
        Instantiate(esqueleto, new Vector3(625.195f, -16.567f, 0), transform.rotation);
    }
    public void Flip()
    {
        flip = !flip;
        Vector3 fliper = transform.localScale;
        fliper.x *= -1;
        transform.localScale = fliper;

    }
    private void Fase()
    {

    }

    public void Atack()
    {
        // Collects the colliders on playerlayer that overlap a box of size atackRange centered on
        // atackPoint; only those tagged Player are counted.
        Collider2D[] hitenemies = Physics2D.OverlapBoxAll(atackPoint.position, atackRange, 0f, playerlayer);
        foreach (Collider2D colision in hitenemies)
        {
            if (colision.gameObject.CompareTag("Player"))
            {
                // Starting from zero, each hit adds 0.5. The second hit reaches 1, takes one point
                // of MonkMovement.vida and resets the counter.
                dano = dano + 0.5f;
                if (dano == 1)
                {
                    colision.gameObject.GetComponent<MonkMovement>().vida--;
                    dano = 0;
                }
            }
        }
    }
    private void OnDrawGizmosSelected()
    {
        Gizmos.DrawCube(atackPoint.position, atackRange);
    }
}
