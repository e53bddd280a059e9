/*
 * Maps a BallStates value to a concrete state instantiated by the Zenject container, which fills
 * constructor parameters from its bindings plus the given arguments.
 */
using UnityEngine;
using ModestTree;
using Zenject;

namespace QuickGolf
{
    /// <summary>
    /// Builds the ball's states for Ball.ChangeState.
    /// </summary>
    public class BallStateFactory
    {
        readonly DiContainer container;

        public BallStateFactory(DiContainer container)
        {
            this.container = container;
        }

        public BallState Create(BallStates state, params object[] constructorArgs)
        {
            switch (state)
            {
                case BallStates.Dead:
                    return container.Instantiate<BallStateDead>(constructorArgs);
                case BallStates.Punched:
                    return container.Instantiate<BallStatePunched>(constructorArgs);
                case BallStates.Start:
                    return container.Instantiate<BallStateStart>(constructorArgs);
                case BallStates.None:
                    return container.Instantiate<BallStateNone>(constructorArgs);
            }

            // Reached only for an enum value without a case: the assertion fails and null is
            // returned.
            Assert.That(false);
            return null;
        }
    }
}
