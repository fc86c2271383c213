// Replacement for Emerald AI's Emerald_Animal_AI, an outside Unity asset that no registry serves: an
// enemy's health only, with no movement or attacks.
using UnityEngine;

/// <summary>
/// An enemy that takes damage and dies at 0.
/// </summary>
public class Emerald_Animal_AI : MonoBehaviour {
    public float startingHealth = 100;
    public float currentHealth;
    public bool isDead;

    void Awake() {
        currentHealth = startingHealth;
    }

    public void ApplyDamage(float damage) {
        currentHealth -= damage;
        if (currentHealth <= 0) {
            isDead = true;
        }
    }
}
