/*
 * When vidas is zero or less, spawns the muerte effect at the enemy's position and rotation and
 * destroys the enemy.
 */
using UnityEngine;

public class EnemiesDeath : MonoBehaviour
{
    public int vidas;
    public GameObject muerte;
    private void FixedUpdate()
    {
        if(vidas <= 0)
        {
            Instantiate(muerte, transform.position, transform.rotation);
            Destroy(gameObject);
        }
    }
}
