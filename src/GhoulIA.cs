/*
 * A ghoul that chases the player at speed units per second while within areaIA and faces them by
 * mirroring its X scale. When vida reaches zero or below, it leaves a muerte effect that is
 * destroyed after half a second.
 */
using UnityEngine;

public class GhoulIA : MonoBehaviour
{
    public Transform player;

    public float speed = 10f;

    public int vida = 2;


    public float areaIA;
    public bool flip;
    public GameObject muerte;
    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player").transform;
    }

    // Update is called once per frame
    void Update()
    {
        if (vida <= 0)
        {
            GameObject effect = Instantiate(muerte, transform.position, transform.rotation);
            Destroy(gameObject);
            Destroy(effect, .5f);
        }

        transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z);
        if (Vector2.Distance(transform.position, player.position) <= areaIA)
        {
            // With the ghoul at x=3, the player at x=5 and flip false, it mirrors once; flip stays
            // true until the player passes to its left.
            if (transform.position.x <= player.position.x && flip == false)
            {
                Flip();
            }
            else if (transform.position.x > player.position.x && flip == true)
            {
                Flip();
            }
            // MoveTowards covers at most speed times the frame time, for example 10 at 0.02 s
            // gives 0.2 units, and never overshoots.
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
}
