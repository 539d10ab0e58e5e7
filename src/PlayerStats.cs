using UnityEngine;

/// <summary>
/// The player's hearts for the health bar: the single instance that HealthBarHUDTester drives.
/// </summary>
public class PlayerStats : MonoBehaviour
{
    public static PlayerStats Instance;

    public float health = 3;
    public float maxHealth = 3;
    public float maxTotalHealth = 6;

    void Awake()
    {
        Instance = this;
    }

    // One more heart, up to maxTotalHealth, and health refilled.
    public void AddHealth()
    {
        if (maxHealth < maxTotalHealth)
        {
            maxHealth += 1;
        }
        health = maxHealth;
    }

    public void Heal(float cantidad)
    {
        health = Mathf.Min(health + cantidad, maxHealth);
    }

    public void TakeDamage(float dano)
    {
        health = Mathf.Max(health - dano, 0);
    }
}
