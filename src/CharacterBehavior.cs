/*
 * AI states, and a generic interface with one method per state plus ReceiveDamage taking a T.
 */
using UnityEngine;

public enum State { Idle, Rampage, Patrol, Chase, Attack, Dead };
public interface AIBehaviourInterface<T>
{
    void Idle();
    void Rampage();
    void Patrol();
    void Chase();
    void Attack();
    void Dead();
    void ReceiveDamage(T DamageAmount);
}
