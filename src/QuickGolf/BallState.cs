/*
 * Base for ball states: Ball calls Start once, Update on every Tick and Stop before the state is
 * replaced. The physics hooks do nothing by default.
 */
using UnityEngine;

namespace QuickGolf
{
    public abstract class BallState
    {
        protected Ball ball;
        public BallState(Ball ball) { this.ball = ball; }

        public abstract void Update();
        public virtual void Start() {}
        public virtual void Stop() {}

        public virtual void OnTriggerEnter2D(Collider2D other) { }
        public virtual void OnCollisionEnter2D(Collision2D other) { }
        public virtual void OnCollisionExit2D(Collision2D other) { }
    }
}
