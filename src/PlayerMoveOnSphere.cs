/*
 * Moves the player from the keyboard axes relative to the main camera and turns it toward the way
 * it walks. When a sphere is assigned, it then pins the player to the sphere's surface every frame
 * and stands it upright along the outward normal.
 */
using Cinemachine.Utility;
using UnityEngine;

public class PlayerMoveOnSphere : MonoBehaviour
{
    public SphereCollider Sphere;
    public float speed = 5.0f; // Velocidad de movimiento del jugador
    public bool rotatePlayer = true; // Hacer que el jugador mire hacia donde camina
    public float rotationDamping = 0.5f; // Damping del movimiento de mirar hacia donde camina

    private void Update()
    {
        // The Horizontal and Vertical axes map onto X and Z, so with no input the vector is zero
        // and only the sphere snap below runs.
        Vector3 movementDirection = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));

        if (movementDirection.magnitude > 0)
        {
            // Rotar la dirección de movimiento para que sea relativa a la cámara
            movementDirection = Camera.main.transform.rotation * movementDirection;

            if (movementDirection.magnitude > 0.001f)
            {
                // Mover el jugador
                transform.position += movementDirection * (speed * Time.deltaTime);

                // Rotar al player hacia donde camina
                if (rotatePlayer)
                {
                    // Damper.Damp gives the fraction of the remaining turn to cover this frame, so
                    // Slerp eases toward the target rotation at any frame rate.
                    float damping = Damper.Damp(1, rotationDamping, Time.deltaTime);
                    Quaternion rot = Quaternion.LookRotation(movementDirection.normalized, transform.up);
                    transform.rotation = Quaternion.Slerp(transform.rotation, rot, damping);
                }
            }
        }

        if (Sphere != null)
        {
            // Mover al player hacia la superfice de la esfera
            Vector3 sphereToPlayer = transform.position - Sphere.transform.position;
            // This outward direction from the sphere's center becomes the player's up axis.
            sphereToPlayer = sphereToPlayer.normalized;
            // Keeps the facing but removes its part along the surface normal, so forward stays
            // tangent to the sphere.
            Vector3 playerNewForward = transform.forward.ProjectOntoPlane(sphereToPlayer);
            // The distance is the radius plus half the player's Y scale: radius 10 and scale 2 put
            // the player 11 units from the center.
            transform.position = Sphere.transform.position + sphereToPlayer * (Sphere.radius + (transform.localScale.y / 2));
            transform.rotation = Quaternion.LookRotation(playerNewForward, sphereToPlayer);
        }
    }
}
