using QuickGolf;
using UnityEngine;

namespace Example
{
    /// <summary>
    /// Does the Unity player's part: loads the scenes, runs frames and calls the game as it would,
    /// printing what happens.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            RunBall();
        }

        static void RunBall()
        {
            BallScene scene = new BallScene();
            Ball ball = scene.Ball;
            Debug.Log("Ball loaded: radius " + ball.Radius + ", overlap radius " + scene.Overlap.radius);
            scene.Frame();

            ball.Position = new Vector3(3, 1, 0);
            scene.Trail.Trail.AddPosition(ball.Position);
            ball.ChangeState(BallStates.Start);
            Debug.Log("Start: ball shown " + scene.BallObj.activeSelf + ", trail under the ball "
                + (scene.Trail.transform.parent == ball.TransBall) + ", trail points " + scene.Trail.Trail.positionCount);

            ball.ChangeState(BallStates.Punched, new Vector2(4, 6));
            Debug.Log("Punched with (4, 6), mass " + ball.RigidBall.mass + ": velocity " + ball.RigidBall.velocity);
            scene.BallObj.SendMessage("OnCollisionEnter2D", new Collision2D());
            Debug.Log("Collision delivered through BallHooks to the punched state");
            scene.Frame();

            ball.ChangeState(BallStates.Dead);
            Debug.Log("Dead: ball shown " + scene.BallObj.activeSelf + ", trail under the ball "
                + (scene.Trail.transform.parent == ball.TransBall) + ", hurt shown " + scene.Hurt.gameObject.activeSelf
                + " at " + scene.Hurt.transform.position + ", IsHurt " + scene.Hurt.GetBool("IsHurt"));
            scene.Frame();
            Debug.Log("End of frame: IsHurt " + scene.Hurt.GetBool("IsHurt"));

            scene.HurtSprite.sprite = scene.LastPic;
            int frames = 0;
            while (scene.Hurt.gameObject.activeSelf)
            {
                scene.Frame();
                frames++;
            }
            Debug.Log("Hurt animation at its last sprite; after " + frames + " frame(s): hurt shown "
                + scene.Hurt.gameObject.activeSelf + ", sprite " + (scene.HurtSprite.sprite == null ? "cleared" : "kept")
                + ", IsHurt " + scene.Hurt.GetBool("IsHurt") + "; the ball is in state None");
        }
    }
}
