/*
 * Holds the golf ball's scene references and drives its behaviour through a replaceable state
 * object. Zenject calls Initialize, Tick and Dispose. Initialize takes the radius from the ball's
 * x scale, enlarges the overlap collider and subscribes to the static BallHooks events. Tick
 * passes each frame to the current state, and Dispose unsubscribes. Trigger and collision events
 * from BallHooks reach the current state the same way. ChangeState stops the old state before the
 * factory builds and starts the new one, and the state stays null until its first call.
 */
using UnityEngine;
using Zenject;

namespace QuickGolf
{
    public class Ball : ITickable, IInitializable, System.IDisposable
    {
        /// <summary>
        /// Inspector-filled references to the ball's scene objects, exposed read-only through the
        /// properties below.
        /// </summary>
        [System.Serializable]
        public class SceneObjSettings
        {
            [SerializeField]
            Transform ballObj;

            [SerializeField]
            AudioSource auSourceBall;
            [SerializeField]
            Rigidbody2D rigiBall;
            [SerializeField]
            CircleCollider2D colliderBall;
            [SerializeField]
            MeshRenderer meshRen;

            [SerializeField]
            CircleCollider2D ballOverlapColl;
            [SerializeField]
            Transform ballOverlap;

            [Tooltip("Ball's trail")]
            [SerializeField]
            TrailRenderer trail;

            public Transform BallObj
            {
                get { return ballObj; }
            }

            public AudioSource AuSourceBall
            {
                get { return auSourceBall; }
            }

            public Rigidbody2D RigiBall
            {
                get { return rigiBall; }
            }


            public CircleCollider2D ColliderBall
            {
                get { return colliderBall; }
            }


            public MeshRenderer MeshRen
            {
                get { return meshRen; }
            }

            public CircleCollider2D BallOverlapColl 
            { 
                get { return ballOverlapColl; } 
            }

            public Transform BallOverlap 
            { 
                get { return ballOverlap; } 
            }

            public TrailRenderer Trail 
            { 
                get { return trail; } 
            }
        }

        readonly SceneObjSettings sceneSettings;
        readonly BallStateFactory stateFactory;
        /// <summary>
        /// Null until the first ChangeState; Tick and the trigger handler skip it while it is null.
        /// </summary>
        BallState state;

        public Ball
        (
            SceneObjSettings sceneSettings, 
            BallStateFactory stateFactory
        )
        {
            this.stateFactory = stateFactory;
            this.sceneSettings = sceneSettings;
        }

        public void Initialize()
        {
            // Radius comes from the transform's x scale, not from the collider radius; a scale of
            // 0.5 gives a radius of 0.5.
            Radius = TransBall.localScale.x;
            // The overlap circle is 40% larger than the ball collider: a collider radius of 0.5
            // gives 0.7.
            sceneSettings.BallOverlapColl.radius = sceneSettings.ColliderBall.radius * 1.4f;
            // These are static events; Dispose unsubscribes, so a Ball of an unloaded scene no
            // longer gets them.
            BallHooks.TriggerEnter2D += OnTriggerEnter2D;
            BallHooks.CollisionEnter2D += OnCollisionEnter2D;
            BallHooks.CollisionExit2D += OnCollisionExit2D;
        }

        public void Dispose()
        {
            BallHooks.TriggerEnter2D -= OnTriggerEnter2D;
            BallHooks.CollisionEnter2D -= OnCollisionEnter2D;
            BallHooks.CollisionExit2D -= OnCollisionExit2D;
        }

        public SceneObjSettings SceneSettings
        {
            get
            {
                return sceneSettings;
            }
        }

        public Rigidbody2D RigidBall
        {
            get { return sceneSettings.RigiBall; }
        }

        public Collider2D ColliderBall
        {
            get { return sceneSettings.ColliderBall; }
        }

        public float Radius { get; private set; }

        public TrailRenderer Trails
        {
            get { return sceneSettings.Trail; }
        }

        public Transform TransBall
        {
            get { return sceneSettings.BallObj; }
        }

        /// <summary>
        /// Plain settable counter with no logic in this class.
        /// </summary>
        public int CoinsChipIn { get; set; }


        public AudioSource AuSource
        {
            get
            {
                return sceneSettings.AuSourceBall;
            }
        }


        public MeshRenderer MeshRen
        {
            get { return sceneSettings.MeshRen; }
        }

        /// <summary>
        /// Sets the transform directly, not through the Rigidbody2D.
        /// </summary>
        public Vector3 Position
        {
            get
            {
                return sceneSettings.BallObj.position;
            }
            set
            {
                sceneSettings.BallObj.position = value;
            }
        }

        public Quaternion Rotation
        {
            get
            {
                return sceneSettings.BallObj.rotation;
            }
            set
            {
                sceneSettings.BallObj.rotation = value;
            }
        }

        public void Tick()
        {
            if (state != null)
                state.Update();
        }

        public void ClearTrail()
        {
            sceneSettings.Trail.Clear();
        }

        public void SetActive(bool isActive)
        {
            TransBall.gameObject.SetActive(isActive);
        }

        private void OnTriggerEnter2D(Collider2D other)
        {
            // Only this handler checks for a null state; the collision handlers below call state
            // directly, so a state must be set before the ball first collides.
            if ((other != null) && (state != null))
                state.OnTriggerEnter2D(other);
        }

        private void OnCollisionEnter2D(Collision2D coll)
        {
            state.OnCollisionEnter2D(coll);
        }

        private void OnCollisionExit2D(Collision2D coll)
        {
            state.OnCollisionExit2D(coll);
        }

        /// <summary>
        /// The enum value picks the state class in BallStateFactory; constructorArgs add to the
        /// arguments the container supplies.
        /// </summary>
        public void ChangeState(BallStates state, params object[] constructorArgs)
        {
            // Stop runs before the new state is built, so the old state's cleanup, such as hiding
            // the hurt object, happens first.
            if (this.state != null)
                this.state.Stop();

            this.state = stateFactory.Create(state, constructorArgs);
            // Start runs after the assignment, so a ChangeState called from inside Start stops
            // this state and replaces it.
            this.state.Start();
        }
    }
}
