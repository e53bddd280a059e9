using UnityEngine;

namespace QuickGolf
{
    /// <summary>
    /// Gives the ball the punch handed in through ChangeState as an impulse.
    /// </summary>
    public class BallStatePunched : BallState
    {
        readonly Vector2 force;

        public BallStatePunched(Ball ball, Vector2 force)
            : base(ball)
        {
            this.force = force;
        }

        public override void Start()
        {
            ball.RigidBall.AddForce(force, ForceMode2D.Impulse);
        }

        public override void Update()
        {
        }
    }
}
