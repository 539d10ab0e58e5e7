/*
 * Holds the boss's hit and summon actions. Atack takes one point of MonkMovement.vida from every
 * Player-tagged collider in a box at atackPoint, and Atack2 spawns two copies of esqueleto.
 */
using UnityEngine;

public class Boss_Weapon : MonoBehaviour
{

    public LayerMask enemyLayer;
    public Transform atackPoint;
    public GameObject esqueleto;
    public Vector2 atackRange = new Vector2(0.5f, 0.5f);


    public void Atack()
    {
        Collider2D[] hitenemies = Physics2D.OverlapBoxAll(atackPoint.position, atackRange, 0f, enemyLayer);
        foreach (Collider2D colision in hitenemies)
        {
            if (colision.gameObject.CompareTag("Player"))
            {
                colision.gameObject.GetComponent<MonkMovement>().vida--;
            }
        }




    }
    private void OnDrawGizmosSelected()
    {
        Gizmos.DrawCube(atackPoint.position, atackRange);
    }




    public void Atack2()
    {
        // The spawn points are fixed world coordinates and do not depend on where the boss stands.
        Instantiate(esqueleto, new Vector3(620.81f, -16.54f, 0), transform.rotation);
        Instantiate(esqueleto, new Vector3(625.195f, -16.567f, 0), transform.rotation);
    }
}
