/*
 * Forwards damage it receives to the PlayerHealthManager singleton, which must already exist.
 */
using UnityEngine;

public class Health : MonoBehaviour {
    public void ApplyDamage(float damage) {
        PlayerHealthManager.Instance.ApplyDamage(damage);
    }
}
