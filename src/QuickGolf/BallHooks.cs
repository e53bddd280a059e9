/*
 * Re-raises the 2D physics messages Unity sends to this component as static events, which Ball
 * subscribes to. Events are raised without a null check, so a subscriber must exist when a message
 * arrives.
 */
using UnityEngine;

namespace QuickGolf
{
    public class BallHooks : MonoBehaviour
    {
        public delegate void BallHooksCollider(Collider2D other);
        public static event BallHooksCollider TriggerEnter2D;

        public delegate void BallHooksCollision(Collision2D other);
        public static event BallHooksCollision CollisionEnter2D;
        public static event BallHooksCollision CollisionExit2D;

        public void OnTriggerEnter2D(Collider2D other)
        {
            TriggerEnter2D(other);
        }

        void OnCollisionEnter2D(Collision2D coll)
        {
            CollisionEnter2D(coll);
        }

        void OnCollisionExit2D(Collision2D coll)
        {
            CollisionExit2D(coll);
        }
    }
}
