/*
 * Moves a ghost enemy up and down between its starting height and distancia above it. Once vida
 * drops to zero, it is replaced by a death effect that lasts half a second.
 */
using UnityEngine;

public class fantasma_IA : MonoBehaviour
{
    public float speed = 20f;

    public CharacterController2D controller;

    public int vida = 2;

    public Animator animator;

    private float punto_inicial;

    public float distancia;

    private float punto_limite_arriba;

    private float punto_limite_abajo;

    public float vertical_move;

    private Rigidbody2D rigid;

    public GameObject muerte;

    // Start is called before the first frame update
    void Start()
    {
        punto_inicial = transform.position.y;

        punto_limite_arriba = punto_inicial + distancia;

        punto_limite_abajo = punto_inicial;
    }

    // Update is called once per frame
    void Update()
    {

        if (vida <= 0)
        {
            GameObject effect = Instantiate(muerte, transform.position, transform.rotation);
            Destroy(gameObject);
            Destroy(effect, 0.5f);

        }



        if (transform.position.y <= punto_limite_abajo)
        {
            // Move translates by -vertical_move, so a negative value makes the ghost rise. At the
            // bottom the value turns negative and at the top positive; with 0.05, the ghost moves
            // 0.05 units per physics step.
            vertical_move = -Mathf.Abs(vertical_move);
        }
        if (transform.position.y >= punto_limite_arriba)
        {
            vertical_move = Mathf.Abs(vertical_move);
        }

    }

    private void FixedUpdate()
    {

        Move(vertical_move);
    }

    private void Move(float move)
    {
        transform.Translate(0, -vertical_move, 0);

    }
}
