/*
 * Registers the scene's objects and the ball's types in a Zenject container from the four values
 * passed to Install. Zenject's Installer base constructs the installer with those values and then
 * calls InstallBindings. InstallBindings binds each value under its own type, and binds the
 * factory and the ball as single instances.
 */
using Zenject;

namespace QuickGolf
{
    /// <summary>
    /// The ball's start: binds the scene's settings, the AsyncProcessor, the state factory and the
    /// ball, so that Zenject's managers initialize and tick it.
    /// </summary>
    public class BallInstaller : Installer<Ball.SceneObjSettings, BallStateDead.Settings, BallStateDead.SceneObjSettings, AsyncProcessor, BallInstaller>
    {
        readonly Ball.SceneObjSettings ballSettings;
        readonly BallStateDead.Settings deadSettings;
        readonly BallStateDead.SceneObjSettings deadSceneSettings;
        readonly AsyncProcessor asyncProcessor;

        public BallInstaller
        (
            Ball.SceneObjSettings ballSettings,
            BallStateDead.Settings deadSettings,
            BallStateDead.SceneObjSettings deadSceneSettings,
            AsyncProcessor asyncProcessor
        )
        {
            this.ballSettings = ballSettings;
            this.deadSettings = deadSettings;
            this.deadSceneSettings = deadSceneSettings;
            this.asyncProcessor = asyncProcessor;
        }

        public override void InstallBindings()
        {
            // Each value is bound under its concrete type, and the four types differ, so Resolve
            // finds exactly one instance for each of them.
            Container.BindInstance(ballSettings);
            Container.BindInstance(deadSettings);
            Container.BindInstance(deadSceneSettings);
            Container.BindInstance(asyncProcessor);
            // One shared factory serves every state that ChangeState asks for.
            Container.Bind<BallStateFactory>().AsSingle();
            // Binds Ball under its own type and under every interface it implements, so Zenject's
            // managers pick it up if it is IInitializable, ITickable or IDisposable; AsSingle
            // keeps a single instance behind all these bindings.
            Container.BindInterfacesAndSelfTo<Ball>().AsSingle();
        }
    }
}
