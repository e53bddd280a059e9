using System.Reflection;
using QuickGolf;
using UnityEngine;
using Xunit;
using Zenject;

namespace QuickGolf.Tests
{
    /// <summary>
    /// The ball's jobs, run through a Zenject container as the scene runs them.
    /// </summary>
    public class BallTests
    {
        static T Fill<T>(T target, string field, object value)
        {
            typeof(T).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
            return target;
        }

        [Fact]
        public void InitializeTakesRadiusFromScaleAndWidensTheOverlapCollider()
        {
            GameObject ballObj = new GameObject("Ball");
            ballObj.transform.localScale = new Vector3(0.5f, 0.5f, 1);
            CircleCollider2D colliderBall = ballObj.AddComponent<CircleCollider2D>();
            CircleCollider2D overlap = new GameObject("BallOverlap").AddComponent<CircleCollider2D>();
            Ball.SceneObjSettings settings = new Ball.SceneObjSettings();
            Fill(Fill(Fill(settings, "ballObj", ballObj.transform), "colliderBall", colliderBall), "ballOverlapColl", overlap);

            DiContainer container = new DiContainer();
            ZenjectManagersInstaller.Install(container);
            container.BindInstance(settings);
            container.Bind<BallStateFactory>().AsSingle();
            container.BindInterfacesAndSelfTo<Ball>().AsSingle();
            container.Resolve<InitializableManager>().Initialize();

            Assert.Equal(0.5f, container.Resolve<Ball>().Radius);
            Assert.Equal(0.7f, overlap.radius, 5);
        }
    }
}
