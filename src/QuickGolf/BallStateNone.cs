/*
 * Idle state that does nothing in Start, Update or Stop; BallStateDead switches the ball to it
 * when the hurt animation ends.
 */
using UnityEngine;
using Zenject;

namespace QuickGolf
{
    public class BallStateNone : BallState
    {
        public BallStateNone(Ball ball)
            : base(ball)
        {
        }

        public override void Start()
        {
           
        }


        public override void Update()
        {
            
        }

        public override void Stop()
        {
            
        }
        

        /// <summary>
        /// Zenject factory type for this state; BallStateFactory builds states through the
        /// container instead.
        /// </summary>
        public class Factory : Factory<BallStateNone>
        {
        
        }
    }
}
