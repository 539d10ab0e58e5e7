/*
 * Patrols a skeleton back and forth within distancia of its starting X and flips it to face its
 * direction of travel. It starts the Rise animation on the first frame and, when vida drops to
 * zero, replaces itself with a short-lived muerte effect.
 */
using UnityEngine;

public class EsqueletoIA : MonoBehaviour
{
    public Animator animator;
    private bool rise;

    public float speed = 20f;

    public int vida = 3;
    private float punto_inicial;
    public float distancia;
    private float punto_limite_left;
    private float punto_limite_right;
    public float horizontal_move;
    private Rigidbody2D rigid;
    private bool flip;
    public GameObject muerte;

    private void Start()
    {
        // A start at x=10 with distancia 3 gives bounds of 7 and 13.
        punto_inicial = transform.position.x;
        punto_limite_right = punto_inicial + distancia;
        punto_limite_left = punto_inicial - distancia;
        rigid = GetComponent<Rigidbody2D>();

    }

    private void Update()
    {
        if (rise == false)
        {
            animator.SetBool("Rise", true);
            rise = true;
        }

        if (vida <= 0)
        {
            GameObject effect = Instantiate(muerte, transform.position, transform.rotation);
            Destroy(gameObject);
            // The effect object is removed half a second after it appears.
            Destroy(effect, .5f);
        }

        if (transform.position.x <= punto_limite_left)
        {
            // Move translates by the negated value, so a negative horizontal_move carries the
            // skeleton toward +X and away from the left bound; the right bound does the reverse.
            horizontal_move = -Mathf.Abs(horizontal_move);
        }

        if (transform.position.x >= punto_limite_right)
        {
            horizontal_move = Mathf.Abs(horizontal_move);
        }
    }

    private void FixedUpdate()
    {
        Move(horizontal_move);
    }

    private void Move(float move)
    {
        if (move < 0 && flip == false)
        {
            Flip();
        }
        else if (move > 0 && flip == true)
        {
            Flip();
        }

        // Moves a fixed amount per physics step, not scaled by time; the sign of move sets the
        // facing, and flip is true while the skeleton moves right.
        transform.Translate(-horizontal_move, 0f, 0f);
    }

    public void Flip()
    {
        flip = !flip;
        Vector3 fliper = transform.localScale;
        fliper.x *= -1;
        transform.localScale = fliper;

    }
}
