/*
 * Plays the ball's hurt animation, then puts the ball in the empty state. Start hides the ball,
 * detaches its trail, moves the hurt object to the ball's position and sets the animator flag at
 * the end of the frame. Update waits until the animation shows the configured last sprite. A
 * coroutine then clears the flag and the sprite, hides the object and switches the ball to the
 * None state.
 */
using UnityEngine;
using System.Collections;

namespace QuickGolf
{
    public class BallStateDead : BallState
    {
        [System.Serializable]
        public class SceneObjSettings
        {
            [Tooltip("Animator of Hurt prefab")]
            [SerializeField]
            Animator hurt;

            [Tooltip("Last SpriteRenderer in the HurtAnim animation")]
            [SerializeField]
            SpriteRenderer hurtSpriteRen;

            public Animator Hurt
            {
                get { return hurt; }
            }
            public SpriteRenderer HurtSpriteRen
            {
                get { return hurtSpriteRen; }
            }
        }

        [System.Serializable]
        public class Settings
        {
            [Tooltip("Last sprite in the HurtAnim animation")]
            [SerializeField]
            Sprite lastPic;

            public Sprite LastPic 
            { 
                get { return lastPic; } 
            }
        }

        readonly Settings settings;
        readonly SceneObjSettings sceneSettings;
        readonly AsyncProcessor asynProc;

        /// <summary>
        /// Animator parameter name, used both to start the hurt animation and to reset it.
        /// </summary>
        readonly string _isHurt = "IsHurt";

        public BallStateDead
        (
            Settings settings,
            SceneObjSettings sceneSettings,
            AsyncProcessor asynProc,
            Ball ball
        ) : base(ball)
        {
            this.settings = settings;
            this.sceneSettings = sceneSettings;
            this.asynProc = asynProc;
        }

        public override void Start()
        {
            // The trail is unparented before the ball is hidden, so it is not turned off along
            // with the ball.
            ball.Trails.transform.parent = null;
            ball.SetActive(false);
            sceneSettings.Hurt.transform.position = ball.Position;
            sceneSettings.Hurt.gameObject.SetActive(true);
            asynProc.StartCoroutine(IESetBoolToAnimator(true));
        }

        IEnumerator IESetBoolToAnimator(bool isHurt)
        {
            // Waits until the end of the frame, so the animator gets the bool only after the hurt
            // object was activated this frame.
            yield return new WaitForEndOfFrame();
            sceneSettings.Hurt.SetBool(_isHurt, isHurt);
        }

        public override void Update()
        {
            // Both conditions must hold: the last frame is showing and the object is still active.
            // IEStop clears the sprite and hides the object, which ends the match.
            if (sceneSettings.HurtSpriteRen.sprite == settings.LastPic 
                && sceneSettings.Hurt.gameObject.activeInHierarchy)
            {
                asynProc.StartCoroutine(IEStop());
            }
        }

        public override void Stop()
        {
            sceneSettings.Hurt.gameObject.SetActive(false);
        }

        IEnumerator IEStop()
        {
            yield return new WaitForEndOfFrame();
            sceneSettings.Hurt.SetBool(_isHurt, false);
            // Clearing the sprite keeps the next death from matching LastPic on its first frame.
            sceneSettings.HurtSpriteRen.sprite = null;
            sceneSettings.Hurt.gameObject.SetActive(false);
            ball.ChangeState(BallStates.None);
        }
    }
}
