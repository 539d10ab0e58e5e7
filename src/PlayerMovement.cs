using UnityEngine.SceneManagement;
using UnityEngine;

/// <summary>
/// Player controller for the test scene with three attacks; Fire3 launches the first child as a
/// projectile.
/// </summary>
public class PlayerMovement : MonoBehaviour
{
    public float speed = 40f;

    public CharacterController2D controller;

    public Animator animator;

    private float horizontal_move;

    private bool jump;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // //Raw input stops the player at once when the key is released
        horizontal_move = Input.GetAxisRaw ("Horizontal")*speed; //Get Raw hace  que cuando le das a una tecla se pare instantaneamente

        animator.SetFloat("speed", Mathf.Abs(horizontal_move)); // hacemos el cambio de nulo a minimo 1 asi cualquier dirección con a y -a

        if (Input.GetButtonDown("Jump"))
        {
            jump = true;
            animator.SetBool("jump", true);
        }

        if (Input.GetButtonDown("Fire3"))
        {
            Atack(3);
        }

        if (Input.GetButtonDown("Fire1"))
        {
            Atack(1);
        }

        if (Input.GetButtonDown("Fire2"))
        {
            Atack(2);
        }

    }


    private void FixedUpdate()
    {

        controller.Move(horizontal_move * Time.fixedDeltaTime, false, jump);

        jump = false;

    }

    public void  OnLanding ()
    {
        animator.SetBool("jump", false);
    }

    public void Atack(int ataque)
    {
        if (ataque == 1)
        {
            animator.SetTrigger("atack_1");
        }
        if (ataque == 2)
        {
            animator.SetTrigger("atack_2");
        }
        if (ataque == 3)
        {
            animator.SetTrigger("atack_3");
            // The projectile must be child 0; it is shot right with force 700 and reset after 2 s.
            Transform childTransform = transform.GetChild(0);
            GameObject childGO = childTransform.gameObject;
            childGO.SetActive(true);
            childGO.GetComponent<Rigidbody2D>().AddForce(new Vector2(700, 0));
            Invoke("ResetBala", 2f);
        }
    }
    private void ResetBala()
    {
        Transform childTransform = transform.GetChild(0);
        GameObject childGO = childTransform.gameObject;
        childGO.SetActive(false);
        // Moves the projectile back to the player so the next shot starts there.
        childTransform.position = transform.position;
    }
}
