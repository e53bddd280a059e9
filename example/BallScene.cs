/*
 * Builds the ball's scene in memory and wires it into a Zenject container the way scene loading
 * would, so the example and the tests can drive the ball frame by frame. The constructor creates
 * the GameObjects and copies them into the private fields of the settings objects through Fill. It
 * then installs Zenject's managers and BallInstaller and runs the initializables once. Frame and
 * Unload later work on that same container, and the public fields expose the objects so callers
 * can check what the ball's states did to them.
 */
using System.Reflection;
using QuickGolf;
using UnityEngine;
using Zenject;

namespace Example
{
    /// <summary>
    /// The ball's scene as the Unity player loads and starts it: its GameObjects with their
    /// serialized fields filled, Zenject's managers and BallInstaller in a container, then the
    /// initializables run.
    /// </summary>
    public class BallScene
    {
        /// <summary>
        /// Root of the ball: its Rigidbody2D, MeshRenderer, AudioSource, BallHooks and the ball's
        /// own CircleCollider2D all sit on this object.
        /// </summary>
        public readonly GameObject BallObj;
        /// <summary>
        /// Lives on a child object and is separate from the ball's own CircleCollider2D added
        /// during Fill, so GetComponent on BallObj finds only the latter.
        /// </summary>
        public readonly CircleCollider2D Overlap;
        public readonly TrailRenderer Trail;
        /// <summary>
        /// Hurt sits on its own root object, not under BallObj, and starts inactive.
        /// </summary>
        public readonly Animator Hurt;
        public readonly SpriteRenderer HurtSprite;
        /// <summary>
        /// Never put on HurtSprite here; Program and BallTests assign it themselves to make the
        /// dead state finish.
        /// </summary>
        public readonly Sprite LastPic;
        public readonly DiContainer Container;
        /// <summary>
        /// Resolved once after Initialize and reused by every Frame.
        /// </summary>
        readonly TickableManager tickableManager;

        public BallScene()
        {
            BallObj = new GameObject("Ball");
            // Scale 0.5 on x and y; BallTests expects Ball.Radius to come out as 0.5.
            BallObj.transform.localScale = new Vector3(0.5f, 0.5f, 1);
            // With a mass of 2, a punch of (4, 6) gives a velocity of (2, 3) through
            // Rigidbody2D.AddForce as defined in this program.
            BallObj.AddComponent<Rigidbody2D>().mass = 2;
            BallObj.AddComponent<MeshRenderer>();
            BallObj.AddComponent<AudioSource>();
            BallObj.AddComponent<BallHooks>();
            GameObject overlapObj = new GameObject("BallOverlap");
            overlapObj.transform.parent = BallObj.transform;
            Overlap = overlapObj.AddComponent<CircleCollider2D>();
            GameObject trailObj = new GameObject("Trail");
            trailObj.transform.parent = BallObj.transform;
            Trail = trailObj.AddComponent<TrailRenderer>();
            GameObject hurtObj = new GameObject("Hurt");
            hurtObj.SetActive(false);
            Hurt = hurtObj.AddComponent<Animator>();
            HurtSprite = hurtObj.AddComponent<SpriteRenderer>();
            LastPic = new Sprite { name = "HurtAnim last frame" };

            Ball.SceneObjSettings ballSettings = new Ball.SceneObjSettings();
            Fill(ballSettings, "ballObj", BallObj.transform);
            Fill(ballSettings, "auSourceBall", BallObj.GetComponent<AudioSource>());
            Fill(ballSettings, "rigiBall", BallObj.GetComponent<Rigidbody2D>());
            // The ball's own collider is created only here, so it is the first CircleCollider2D on
            // BallObj.
            Fill(ballSettings, "colliderBall", BallObj.AddComponent<CircleCollider2D>());
            Fill(ballSettings, "meshRen", BallObj.GetComponent<MeshRenderer>());
            Fill(ballSettings, "ballOverlapColl", Overlap);
            Fill(ballSettings, "ballOverlap", overlapObj.transform);
            Fill(ballSettings, "trail", Trail);
            BallStateDead.SceneObjSettings deadSceneSettings = new BallStateDead.SceneObjSettings();
            Fill(deadSceneSettings, "hurt", Hurt);
            Fill(deadSceneSettings, "hurtSpriteRen", HurtSprite);
            // Fill returns its target, so this Settings object is created and filled in one
            // expression.
            BallStateDead.Settings deadSettings = Fill(new BallStateDead.Settings(), "lastPic", LastPic);
            AsyncProcessor asyncProcessor = new GameObject("AsyncProcessor").AddComponent<AsyncProcessor>();

            Container = new DiContainer();
            // Zenject's managers must be bound before BallInstaller runs and before any of them is
            // resolved below.
            ZenjectManagersInstaller.Install(Container);
            BallInstaller.Install(Container, ballSettings, deadSettings, deadSceneSettings, asyncProcessor);
            // Calls Initialize once on each bound IInitializable, after every binding is in place.
            Container.Resolve<InitializableManager>().Initialize();
            tickableManager = Container.Resolve<TickableManager>();
        }

        public Ball Ball
        {
            // The AsSingle binding makes each read return the same Ball.
            get { return Container.Resolve<Ball>(); }
        }

        /// <summary>
        /// One frame of the player loop: the tickables, then the end of the frame.
        /// </summary>
        public void Frame()
        {
            // Tickables run first, then coroutines waiting for WaitForEndOfFrame resume, in the
            // order of a Unity frame; anything a coroutine sets after its yield is seen only after
            // this call.
            tickableManager.Update();
            MonoBehaviour.EndOfFrame();
        }

        /// <summary>
        /// Unloads the scene as Unity does: its kernel's OnDestroy disposes the container's
        /// disposables.
        /// </summary>
        public void Unload()
        {
            // Calls Dispose on each bound IDisposable; BallTests checks that the old ball then
            // gets no more physics events through BallHooks.
            Container.Resolve<DisposableManager>().Dispose();
        }

        /// <summary>
        /// Sets a [SerializeField] field as Unity's scene loading does.
        /// </summary>
        static T Fill<T>(T target, string field, object value)
        {
            // GetField looks only at non-public instance fields of T, the compile-time type rather
            // than the object's runtime type. When no field matches, it returns null and the
            // SetValue call throws a NullReferenceException.
            typeof(T).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
            return target;
        }
    }
}
