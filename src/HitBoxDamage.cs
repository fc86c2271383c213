/*
 * Reacts once per arming to a trigger collider on layer LayerNumber, making it the parent
 * controller's target, then raises an event or deals damage.
 */
using UnityEngine;
using UnityEngine.Events;
public class HitBoxDamage : MonoBehaviour
{
    [HideInInspector]
    public bool Attack, IsSpecial;
    public ColliderType Type;
    [HideInInspector]
    public UnityEvent TriggerEnter, collisionEnter;
    [HideInInspector]
    public float DamageAmount;
    [HideInInspector]
    public int LayerNumber;
    private LayerMask layer;
    PlayerController Control;
    [HideInInspector]
    public Collider collidedObj;
    private void Awake()
    {
        Control = GetComponentInParent<PlayerController>();
    }
    private void OnTriggerEnter(Collider Col)
    {
        // Compares a single layer index, not a mask, so LayerNumber 8 matches only objects on
        // layer 8.
        if (Col.gameObject.layer == LayerNumber && Attack == true)
        {
            collidedObj = Col;
            // Disarms, so later hits are ignored until Attack is set true again.
            Attack = false;
            Control.Target = Col.gameObject;
            if (IsSpecial)
            {
                TriggerEnter.Invoke();
            }
            else
            {
                Control.GiveDamage(DamageAmount);
            }
        }
    }
}
