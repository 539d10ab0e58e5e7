/*
 * An animator state behaviour that moves the boss while its state is active. Inside areaIA it
 * faces the player and slides along X only; inside atackrange it triggers atack_2 and calls
 * Boss_Weapon.Atack. Once health from Boss_health drops to 8 or less while the player is out of
 * reach, it triggers atack_1 and summons skeletons a single time. References are looked up on
 * state entry and reused by the update calls. Boss_Weapon.Atack is called once per state entry.
 */
using UnityEngine;

public class Bossatacks : StateMachineBehaviour
{

    public float areaIA = 40f;
    private Boss_Weapon bw;
    private Boss_health bh;
    public int vida = 20;
    public float speed = 2.5f;
    public float atackrange = 3f;
    public bool isFlipped = false;
    private GameObject player;
    private Rigidbody2D rb;
    private bool unavez = false;
    private bool golpeo = false;

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        player = GameObject.FindGameObjectWithTag("Player");

        rb = animator.GetComponent<Rigidbody2D>();
        bw = animator.GetComponent<Boss_Weapon>();
        bh = animator.GetComponent<Boss_health>();
        golpeo = false;
    }
    public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (Vector2.Distance(player.transform.position, rb.position) <= areaIA)
        {
            LookAtPlayer();

            Vector2 playerPosition = new Vector2(player.transform.position.x, rb.transform.position.y);
            // The target keeps the boss's own Y, so the chase is horizontal only; MovePosition
            // moves the Rigidbody2D by speed times the physics step.
            Vector2 newPos = Vector2.MoveTowards(rb.position, playerPosition, speed * Time.fixedDeltaTime);

            rb.MovePosition(newPos);
        }
        if (Vector2.Distance(player.transform.position, rb.position) <= atackrange && golpeo == false)
        {
            animator.SetTrigger("atack_2");
            // golpeo keeps this to one hit per swing; it clears when the state is entered again.
            golpeo = true;
            bw.Atack();
        }
        if (bh.vida <= 8 && Vector2.Distance(player.transform.position, rb.position) > atackrange && unavez == false)
        {
            animator.SetTrigger("atack_1");
            unavez = true;
            bw.Atack2();

        }
    }

    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        // Clears any leftover atack_2 trigger so it does not fire again right after the state is
        // re-entered.
        animator.ResetTrigger("atack_2");
    }


    public void LookAtPlayer()
    {
        Vector3 fliper = rb.transform.localScale;
        fliper.z *= -1f;

        // isFlipped is true while the player is to the left; each change of side rotates the boss
        // 180 degrees around Y and negates its Z scale.
        if (rb.transform.position.x < player.transform.position.x && isFlipped)
        {
            rb.transform.localScale = fliper;
            rb.transform.Rotate(0f, 180f, 0f);
            isFlipped = false;
        }
        else if (rb.transform.position.x > player.transform.position.x && !isFlipped)
        {
            rb.transform.localScale = fliper;
            rb.transform.Rotate(0f, 180f, 0f);
            isFlipped = true;
        }
    }
}
