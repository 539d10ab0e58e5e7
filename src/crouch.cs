using UnityEngine;

/// <summary>
/// Animator state script: disables the owner's BoxCollider2D while the crouch state plays.
/// </summary>
public class crouch : StateMachineBehaviour
{

    public GameObject monkA;
    BoxCollider2D collider2D;
    // OnStateEnter is called when a transition starts and the state machine starts to evaluate this state
    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {

        collider2D = animator.GetComponent<BoxCollider2D>();

    }

    // OnStateExit is called when a transition ends and the state machine finishes evaluating this state
    override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {

        // Restoring the collider on exit keeps the player from being left without it after
        // crouching.
        collider2D.enabled = true;

    }


    // OnStateUpdate is called on each Update frame between OnStateEnter and OnStateExit callbacks
    override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {

        collider2D.enabled = false;

    }


}
