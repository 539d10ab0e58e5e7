/*
 * Drives a second playable character. Update turns axis and button input into a move value and a
 * jump request and runs attacks at once, and FixedUpdate hands movement and jump to
 * CharacterController2D. Contact with layer 8 costs a life and knocks the hero back. A one-time
 * boss banner appears past x 126, and once vida reaches zero, input stops and Space reloads the
 * "Hero" scene.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class HeroMovement : MonoBehaviour
{
    public float speed = 40f;
    public int vida = 10;

    public GameObject en;

    public CharacterController2D controller;
    public GameObject menu;

    public Animator animator;

    private float horizontal_move;

    public Vector2 atackRange = new Vector2(0.5f, 0.5f);

    public GameObject presentacion_jefe;

    private bool unavez;
    private bool jump;

    public LayerMask enemyLayer;
    public Transform atackPoint;

    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        // unavez stops the banner from being reactivated on later frames, and Destroy with a 2
        // second delay removes it.
        if (transform.position.x>126  && unavez == false)
        {
            presentacion_jefe.SetActive(true);
            Destroy(presentacion_jefe, 2);
            unavez = true;
        }

        // While vida is at or below zero, the hero stops, movement and attack input are ignored and
        // only Space, which reloads the scene, is read.
        if (vida <= 0)
        {
            menu.SetActive(true);
            en.SetActive(false);
            horizontal_move = 0;
            if (Input.GetKey(KeyCode.Space))
            {
                SceneManager.LoadScene("Hero"); //reaparece
            }
        }
        else
        {
            horizontal_move = Input.GetAxisRaw("Horizontal") * speed;

            animator.SetFloat("speed", Mathf.Abs(horizontal_move));

            if (Input.GetButtonDown("Jump"))
            {
                jump = true;
                animator.SetBool("jump", jump);
            }
            if (Input.GetButtonDown("Fire1"))
            {
                Atack();
            }
}
    }


    private void FixedUpdate()
    {
       
        if (horizontal_move < 0)
        {
            controller.Move(horizontal_move * Time.fixedDeltaTime, false, jump);
        }
        else
        {
            controller.Move(horizontal_move * Time.fixedDeltaTime, false, jump);
        }

            // jump is cleared after every physics step, so one press in Update gives exactly one
            // Move call with jump true, whichever branch ran.
            jump = false;
        

    }

    public void OnLanding ()
    {
        // Copies the current jump flag into the animator; FixedUpdate resets that flag after each
        // physics step.
        animator.SetBool("jump", jump);
    }


    public void Atack()
    {


        animator.SetTrigger("atack");
        // Collects every collider on enemyLayer inside an unrotated box centred on atackPoint with
        // size atackRange. Each tagged enemy found loses one vida, and an enemy with several
        // colliders in the box loses one per collider.
        Collider2D[] enemigos = Physics2D.OverlapBoxAll(atackPoint.position, atackRange, 0f, enemyLayer);

        foreach(Collider2D colision in enemigos)
        {
            if (colision.gameObject.CompareTag("Esqueleto"))
            {
                colision.gameObject.GetComponent<EsqueletoIA>().vida--;
            }
            if (colision.gameObject.CompareTag("Ghoul"))
            {
                colision.gameObject.GetComponent<GhoulIA>().vida--;
            }
            if (colision.gameObject.CompareTag("Boss"))
            {
                colision.gameObject.GetComponent<Boss_health>().vida--;
            }
            if (colision.gameObject.CompareTag("Esqueleto_boss"))
            {
                colision.gameObject.GetComponent<Esqueleto_IA_boss>().vida--;
            }
        }
    }

    private void OnDrawGizmosSelected()
    {
        Gizmos.DrawCube(atackPoint.position, atackRange);
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.layer == 8)
        {
            vida--; 
            // An enemy at or to the left of the hero's x pushes the hero one unit right; otherwise
            // it pushes one unit left. Translate moves in the hero's local space.
            if (collision.transform.position.x <= transform.position.x)
            {
                transform.Translate(new Vector3(1f, 0, 0));
                animator.SetTrigger("Hurt");
            }
            else
            {
                transform.Translate(new Vector3(-1f, 0, 0));
                animator.SetTrigger("Hurt");
            }
        }
    }

}
