/*
 * Mirrors an Emerald_Animal_AI's health on a slider, whose maximum is the starting health.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnemyHealth : MonoBehaviour {
    public Slider healthBar;
    Emerald_Animal_AI _AI;

    void Start() {
        _AI = GetComponent<Emerald_Animal_AI>();
        healthBar.maxValue = _AI.startingHealth;
        UpdateHealthBar();
    }

    /// <summary>
    /// Nothing polls; the slider changes only when this is called, and it hides at zero or less.
    /// </summary>
    public void UpdateHealthBar() {
        healthBar.value = _AI.currentHealth;
        if (_AI.currentHealth <= 0) {
            healthBar.gameObject.SetActive(false);
        }
    }
}
