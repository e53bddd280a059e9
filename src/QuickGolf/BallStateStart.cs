using UnityEngine;

namespace QuickGolf
{
    /// <summary>
    /// Brings the ball back: its trail under it again and cleared, the ball shown; it undoes what
    /// BallStateDead did.
    /// </summary>
    public class BallStateStart : BallState
    {
        public BallStateStart(Ball ball)
            : base(ball)
        {
        }

        public override void Start()
        {
            ball.Trails.transform.parent = ball.TransBall;
            ball.ClearTrail();
            ball.SetActive(true);
        }

        public override void Update()
        {
        }
    }
}
