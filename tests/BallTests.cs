/*
 * Drives the ball through a fresh BallScene for each test and checks the objects and the current
 * state it leaves behind. A reflected handle on Ball's private state field lets tests read the
 * state's type or swap in a RecordingState that logs the physics events BallHooks hands over.
 * Steps that happen later are reached by calling scene.Frame, and the last hurt sprite is set by
 * hand.
 */
using System.Collections.Generic;
using System.Reflection;
using Example;
using UnityEngine;
using Xunit;
using Zenject;

namespace QuickGolf.Tests
{
    /// <summary>
    /// What the ball does, through the example's scene: BallInstaller in a container with Zenject's
    /// managers.
    /// </summary>
    public class BallTests
    {
        readonly BallScene scene;
        readonly Ball ball;

        /// <summary>
        /// xUnit creates a new instance for each test, so this constructor runs before every test.
        /// </summary>
        public BallTests()
        {
            // Each test loads a fresh scene; Unity's play mode starts with BallHooks' static events
            // empty too.
            foreach (FieldInfo field in typeof(BallHooks).GetFields(BindingFlags.NonPublic | BindingFlags.Static))
                field.SetValue(null, null);
            scene = new BallScene();
            ball = scene.Ball;
        }

        /// <summary>
        /// Refers to Ball's private field named state; if that name changes, GetField gives null
        /// and every test using State fails.
        /// </summary>
        static readonly FieldInfo stateField = typeof(Ball).GetField("state", BindingFlags.NonPublic | BindingFlags.Instance);

        BallState State
        {
            get { return (BallState)stateField.GetValue(ball); }
            // Setting this swaps the state directly, without ChangeState, so no start or stop step
            // of either state runs.
            set { stateField.SetValue(ball, value); }
        }

        /// <summary>
        /// Records the physics events it gets.
        /// </summary>
        class RecordingState : BallState
        {
            public readonly List<string> Events = new List<string>();

            public RecordingState(Ball ball) : base(ball) { }

            public override void Update() { }
            public override void OnTriggerEnter2D(Collider2D other) { Events.Add("trigger"); }
            public override void OnCollisionEnter2D(Collision2D other) { Events.Add("enter"); }
            public override void OnCollisionExit2D(Collision2D other) { Events.Add("exit"); }
        }

        [Fact]
        public void InitializeTakesRadiusFromScaleAndWidensTheOverlapCollider()
        {
            Assert.Equal(0.5f, ball.Radius);
            // The overlap collider starts at the default radius of 0.5, so 0.7 shows that
            // initialization changed it; the check allows 5 decimals because float arithmetic need
            // not give exactly 0.7.
            Assert.Equal(0.7f, scene.Overlap.radius, 5);
        }

        [Fact]
        public void ChangeStateStopsTheOldStateBeforeStartingTheNew()
        {
            ball.ChangeState(BallStates.Dead);
            ball.ChangeState(BallStates.Dead);

            // The old state's Stop hides Hurt, the new one's Start shows it again.
            Assert.True(scene.Hurt.gameObject.activeSelf);
            // IsType requires the exact type, not a subclass.
            Assert.IsType<BallStateDead>(State);
        }

        [Fact]
        public void FactoryAssertsOnAValueWithoutACase()
        {
            // 99 is not a member of BallStates; a failing Zenject assert throws ZenjectException.
            Assert.Throws<ZenjectException>(() => scene.Container.Resolve<BallStateFactory>().Create((BallStates)99));
        }

        [Fact]
        public void BallHooksHandPhysicsEventsToTheCurrentState()
        {
            // Sent while the scene's own state is current, before the recorder is put in, so it
            // must not appear among the recorder's events.
            scene.BallObj.SendMessage("OnTriggerEnter2D", ball.ColliderBall);
            RecordingState recorder = new RecordingState(ball);
            State = recorder;

            // Of the two trigger messages only one is expected to reach the state, as the single
            // trigger in the expected list shows.
            scene.BallObj.SendMessage("OnTriggerEnter2D", null);
            scene.BallObj.SendMessage("OnTriggerEnter2D", ball.ColliderBall);
            scene.BallObj.SendMessage("OnCollisionEnter2D", new Collision2D());
            scene.BallObj.SendMessage("OnCollisionExit2D", new Collision2D());

            Assert.Equal(new[] { "trigger", "enter", "exit" }, recorder.Events);
        }

        [Fact]
        public void AnUnloadedScenesBallGetsNoMorePhysicsEvents()
        {
            RecordingState recorder = new RecordingState(ball);
            State = recorder;
            // BallHooks' events are static, so the reloaded scene's hooks would also reach an old
            // ball that still listened; the empty record shows that Unload detached it.
            scene.Unload();
            BallScene reloaded = new BallScene();

            reloaded.BallObj.SendMessage("OnTriggerEnter2D", reloaded.Ball.ColliderBall);

            Assert.Empty(recorder.Events);
        }

        [Fact]
        public void DeadShowsHurtThenHandsOverToNoneAfterTheLastSprite()
        {
            // Hurt is expected to appear where the ball was when it died.
            ball.Position = new Vector3(2, 3, 0);
            ball.ChangeState(BallStates.Dead);

            Assert.False(scene.BallObj.activeSelf);
            Assert.Null(scene.Trail.transform.parent);
            Assert.True(scene.Hurt.gameObject.activeSelf);
            Assert.Equal(new Vector3(2, 3, 0), scene.Hurt.transform.position);
            // IsHurt is set at the end of the frame, not by ChangeState itself.
            Assert.False(scene.Hurt.GetBool("IsHurt"));
            scene.Frame();
            Assert.True(scene.Hurt.GetBool("IsHurt"));
            Assert.True(scene.Hurt.gameObject.activeSelf);

            // With LastPic shown, the next Frame is expected to hide Hurt, clear the sprite, reset
            // IsHurt and hand over to BallStateNone.
            scene.HurtSprite.sprite = scene.LastPic;
            scene.Frame();

            Assert.False(scene.Hurt.GetBool("IsHurt"));
            Assert.Null(scene.HurtSprite.sprite);
            Assert.False(scene.Hurt.gameObject.activeSelf);
            Assert.IsType<BallStateNone>(State);
        }

        [Fact]
        public void StartBringsBackTheBallAndItsClearedTrail()
        {
            ball.ChangeState(BallStates.Dead);
            // A point added after death must be gone after Start, so the count of 0 below shows
            // that the trail was cleared.
            scene.Trail.AddPosition(ball.Position);

            ball.ChangeState(BallStates.Start);

            Assert.True(scene.BallObj.activeSelf);
            Assert.Same(ball.TransBall, scene.Trail.transform.parent);
            Assert.Equal(0, scene.Trail.positionCount);
            Assert.False(scene.Hurt.gameObject.activeSelf);
        }

        [Fact]
        public void PunchedGivesTheForceAsAnImpulse()
        {
            ball.ChangeState(BallStates.Punched, new Vector2(4, 6));

            // Rigidbody2D.AddForce here divides the impulse (4, 6) by the mass of 2 set in
            // BallScene.
            Assert.Equal(new Vector2(2, 3), ball.RigidBall.velocity);
        }
    }
}
