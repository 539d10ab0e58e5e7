/*
 * Controls the main playable monk. Update reads input and allows jumping and attacking only when
 * the matching upgrade flags are set on the scene's GameEvent. FixedUpdate passes movement, crouch
 * and jump to CharacterController2D, and collisions with enemy tags cost lives, with a short
 * window in which no further damage is taken. Crossing x 599.7 starts the boss intro and switches
 * music tracks, Escape toggles the pause menu, and at zero lives the death menu appears. Several
 * steps run through Invoke by method name, so those methods must keep their names.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class MonkMovement : MonoBehaviour
{

    /// <summary>
    /// Found in Start. Update and Atack read salto, atacar, daño1, daño2 and the two music tracks
    /// from it.
    /// </summary>
    private GameEvent habilidades;


    public float speed = 40f;
    public int vida = 5;

    public CharacterController2D controller;

    private Animation atacar;

    public Animator animator;

    private float horizontal_move;
    public Rigidbody2D monk;

    private float tiempo_recibir_daño = 0.8f;

    private int daño = 1;

    public GameObject presentacion_jefe;

    public Vector2 atackRange = new Vector2(0.5f, 0.5f);

    private bool unavez;
    private bool ishitting;

    private bool jump;

    public BoxCollider2D crouch_collider;
    private bool tocatecho;

    public bool crouch;

    public GameObject menu_esc;
    public GameObject menu_muerte;

    public bool menu_active;

    public GameObject presentacion;

    private bool presentacion_mostrada;

    AnimatorClipInfo[] m_CurrentClipInfo;
    // Start is called before the first frame update
    void Start()
    {
        habilidades = FindObjectOfType<GameEvent>();
    }

    // Update is called once per frame
    void Update()
    {
 
        // horizontal_move is set to zero so FixedUpdate stops moving the monk, and no other input
        // is read while vida is at or below zero.
        if (vida <= 0)
        {
      
            menu_esc.SetActive(false);
            menu_muerte.SetActive(true);
            horizontal_move = 0;
        }
        else
        {
            // presentacion_mostrada makes the intro run only once. ost_1 stops, ost_2 starts, and
            // presentacion_boss hides the banner after 3 seconds.
            if (transform.position.x > 599.7f && presentacion_mostrada == false)
            {
                Debug.Log("entra");
                presentacion_mostrada = true;
                habilidades.ost_1.Stop();
                habilidades.ost_2.Play();
                presentacion.SetActive(true);
                Invoke("presentacion_boss", 3);
            }


            horizontal_move = Input.GetAxisRaw("Horizontal") * speed;

            animator.SetFloat("speed", Mathf.Abs(horizontal_move));

            if (Input.GetButtonDown("Jump") && habilidades.salto == 1)
            {
                jump = true;
                animator.SetBool("jump", true);
            }
            crouch = Input.GetAxisRaw("Vertical") < 0;
            animator.SetBool("crouch", crouch);

            
            
            

            // GetKey is true on every frame the key is held. The menu opens at once, but
            // menu_active turns true only after one second, and after closing it clears half a
            // second later. Without these delays a held key would flip the menu on every frame.
            if (Input.GetKey(KeyCode.Escape) && menu_active == false)
            {
                menu_esc.SetActive(true);
                Invoke("menu_isactive", 1);
            }

            if (Input.GetKey(KeyCode.Escape) && menu_active == true)
            {
                menu_esc.SetActive(false);
                Invoke("menu_notactive", 0.5f);
            }
            
         





                // The attack fires when the mouse button is released and is skipped while layer 0
                // plays the "punch" clip, so clicks during a punch do nothing.
                if (Input.GetKeyUp(KeyCode.Mouse0) && habilidades.atacar == 1)
                {
                    m_CurrentClipInfo = this.animator.GetCurrentAnimatorClipInfo(0);
                    if(m_CurrentClipInfo[0].clip.name.Equals("punch") == false)
                    {
                        animator.SetTrigger("atack");
                        Atack();
                    }


                }
        }
    }

    public void presentacion_boss()
    {
        presentacion.SetActive(false);
    }

    /// <summary>
    /// jump is not cleared here. It stays true and is passed to every Move call until OnLanding
    /// resets it.
    /// </summary>
    private void FixedUpdate()
    {
        if (horizontal_move < 0)
        {
            controller.Move(horizontal_move * Time.fixedDeltaTime, crouch, jump);
        }
        else
        {
            controller.Move(horizontal_move * Time.fixedDeltaTime, crouch, jump);
        }
    }

    public void OnLanding()
    {
        jump = false;
        animator.SetBool("jump", false);
    }


    void OnCollisionEnter2D(Collision2D collision)
    {
        Collider2D otro = collision.collider;
        if (otro.CompareTag("Enemies") || otro.CompareTag("Esqueleto") || otro.CompareTag("Ghoul") || otro.CompareTag("Esqueleto_boss"))
        {
            // ishitting blocks further damage until ishitting_ runs tiempo_recibir_daño seconds
            // later. Example: with 0.8, staying in contact for 2 seconds costs lives at about 0,
            // 0.8 and 1.6 seconds, because OnCollisionStay2D keeps checking.
            if (!ishitting)
            {
                ishitting = true;
                animator.SetTrigger("hurt");

                vida--;
                
                
                
                Invoke("ishitting_", tiempo_recibir_daño);


            }

        }
    }

    void OnCollisionStay2D(Collision2D collision)
    {
        Collider2D otro = collision.collider;
        // This check also accepts the "fantasma" tag, which OnCollisionEnter2D does not, so ghosts
        // cost lives only through continued contact.
        if (otro.CompareTag("Enemies")|| otro.CompareTag("Esqueleto") || otro.CompareTag("Ghoul") || otro.CompareTag("Esqueleto_boss")|| otro.CompareTag("fantasma"))
        {
            if (!ishitting)
            {
                ishitting = true;
                animator.SetTrigger("hurt");
                vida--;

                

                Invoke("ishitting_", tiempo_recibir_daño);


            }

        }
    }

    public void Atack()
    {
        // Damage is 1 plus one for each damage upgrade owned. With both daño1 and daño2 at 1 it is
        // 3, so a Ghoul loses 3 vida for each matching collider.
        daño = 1;
        if (habilidades.daño1 == 1)
        {
            daño++;
        }

        if (habilidades.daño2 == 1)
        {
            daño++;
        }
        
        // Collects every collider on enemyLayer inside the axis-aligned rectangle whose opposite
        // corners are atackPoint and atackPoint2.
        Collider2D[] enemigos = Physics2D.OverlapAreaAll(atackPoint.position, atackPoint2.position, enemyLayer);

        foreach (Collider2D colision in enemigos)
        {
  
            if (colision.gameObject.CompareTag("Esqueleto"))
            {
                colision.gameObject.GetComponent<EsqueletoIA>().vida-=daño;
            }
            if (colision.gameObject.CompareTag("Ghoul"))
            {
                colision.gameObject.GetComponent<GhoulIA>().vida-=daño;
            }
            if (colision.gameObject.CompareTag("Boss"))
            {
                colision.gameObject.GetComponent<Boss_health>().vida-=daño;
            }
            if (colision.gameObject.CompareTag("Esqueleto_boss"))
            {
                colision.gameObject.GetComponent<Esqueleto_IA_boss>().vida-=daño;
            }
            if (colision.gameObject.CompareTag("fantasma"))
            {
                colision.gameObject.GetComponent<fantasma_IA>().vida-=daño;
            }
            if (colision.gameObject.CompareTag("Enemies"))
            {
                colision.gameObject.GetComponent<EnemiesDeath>().vidas-=daño;
            }
        }
    }

    public void ishitting_()
    {
        ishitting = false;
    }


    public Transform atackPoint;
    public Transform atackPoint2;
    public float radio;
    public LayerMask enemyLayer;

    private void OnDrawGizmosSelected()
    {
        Gizmos.DrawLine(atackPoint.position, atackPoint2.position);
    }

    void menu_isactive()
    {
        menu_active = true;
    }

    void menu_notactive()
    {
        menu_active = false;
    }

}
