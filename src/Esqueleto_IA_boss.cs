/*
 * A skeleton summoned in the boss fight. It rises on the first frame, turns into a half-second
 * muerte effect at zero health, and walks straight toward the player while within areaIA,
 * mirroring its X scale to face them.
 */
using UnityEngine;

public class Esqueleto_IA_boss : MonoBehaviour
{
    public Animator animator;
    private bool rise;
    public Transform player;
    public float speed = 3;
    public float areaIA = 30f;
    public bool flip;

    public int vida = 2;
    // Start is called before the first frame update
    void Start()
    {
        animator = GetComponent<Animator>();
        // An object tagged Player must exist when this starts, since its transform is read at
        // once.
        player = GameObject.FindGameObjectWithTag("Player").transform;
    }

    // Update is called once per frame
    void Update()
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
            Destroy(effect, .5f);
        }

        transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z);
        if (Vector2.Distance(transform.position, player.position) <= areaIA)
        {
            // flip ends up true when the player is to the right or at the same X.
            if (transform.position.x <= player.position.x && flip == false)
            {
                Flip();
            }
            else if (transform.position.x > player.position.x && flip == true)
            {
                Flip();
            }
            // MoveTowards never overshoots, so the skeleton stops on the player's position instead
            // of oscillating around it.
            transform.position = Vector2.MoveTowards(transform.position, player.position, speed * Time.deltaTime);
        }
    }
    public void Flip()
    {
        flip = !flip;
        Vector3 fliper = transform.localScale;
        fliper.x *= -1;
        transform.localScale = fliper;

    }

    /// <summary>
    /// The effect prefab spawned on death in Update.
    /// </summary>
    public GameObject muerte;
}
