using UnityEngine;

/// <summary>
/// Sits on each player form above its hit boxes and hands a landed hit's damage to its target.
/// </summary>
public class PlayerController : MonoBehaviour {
    public GameObject Target;

    public void GiveDamage(float damage) {
        Target.SendMessage("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
        // An enemy's bar shows its health after the hit.
        EnemyHealth enemyHealth = Target.GetComponent<EnemyHealth>();
        if (enemyHealth) {
            enemyHealth.UpdateHealthBar();
        }
    }
}
