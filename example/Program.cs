/*
 * Runs two scripted sessions one after the other. The first takes the ball through Start, a punch,
 * a collision and death until its hurt animation ends. The second takes the ad bridge from loading
 * through every kind of ad. RunBall drives a BallScene by changing states directly and calling
 * Frame where Unity would end a frame, logging the objects after each step. RunAds loads the
 * bridge through LoadPublisher, which the tests reuse, then calls the bridge's static methods and
 * logs what Publisher recorded.
 */
using com.nxus.publisher;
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
            RunAds();
        }

        static void RunBall()
        {
            BallScene scene = new BallScene();
            Ball ball = scene.Ball;
            Debug.Log("Ball loaded: radius " + ball.Radius + ", overlap radius " + scene.Overlap.radius);
            scene.Frame();

            ball.Position = new Vector3(3, 1, 0);
            // A trail point is added so that the Start state's clearing shows in the log below as
            // a count of 0.
            scene.Trail.AddPosition(ball.Position);
            ball.ChangeState(BallStates.Start);
            Debug.Log("Start: ball shown " + scene.BallObj.activeSelf + ", trail under the ball "
                + (scene.Trail.transform.parent == ball.TransBall) + ", trail points " + scene.Trail.positionCount);

            // Rigidbody2D.AddForce here divides the impulse by the mass of 2, so the logged
            // velocity is (2, 3).
            ball.ChangeState(BallStates.Punched, new Vector2(4, 6));
            Debug.Log("Punched with (4, 6), mass " + ball.RigidBall.mass + ": velocity " + ball.RigidBall.velocity);
            // SendMessage calls the method on every component of BallObj that declares it;
            // BallHooks is the component that hands it on to the current state.
            scene.BallObj.SendMessage("OnCollisionEnter2D", new Collision2D());
            Debug.Log("Collision delivered through BallHooks to the punched state");
            scene.Frame();

            // IsHurt stays false right after the change and only turns true once Frame ends the
            // frame, as the next two logs show.
            ball.ChangeState(BallStates.Dead);
            Debug.Log("Dead: ball shown " + scene.BallObj.activeSelf + ", trail under the ball "
                + (scene.Trail.transform.parent == ball.TransBall) + ", hurt shown " + scene.Hurt.gameObject.activeSelf
                + " at " + scene.Hurt.transform.position + ", IsHurt " + scene.Hurt.GetBool("IsHurt"));
            scene.Frame();
            Debug.Log("End of frame: IsHurt " + scene.Hurt.GetBool("IsHurt"));

            // With LastPic on the renderer, the dead state is expected to hide Hurt at a following
            // frame.
            scene.HurtSprite.sprite = scene.LastPic;
            int frames = 0;
            // Runs until the dead state hides Hurt; BallTests expects one frame to be enough,
            // which makes frames 1.
            while (scene.Hurt.gameObject.activeSelf)
            {
                scene.Frame();
                frames++;
            }
            Debug.Log("Hurt animation at its last sprite; after " + frames + " frame(s): hurt shown "
                + scene.Hurt.gameObject.activeSelf + ", sprite " + (scene.HurtSprite.sprite == null ? "cleared" : "kept")
                + ", IsHurt " + scene.Hurt.GetBool("IsHurt") + "; the ball is in state None");
        }

        /// <summary>
        /// Loads the ad bridge as Unity does: its inspector fields set, then Awake.
        /// </summary>
        public static void LoadPublisher(string androidApiKey, bool debuggingEnabled, bool testModeEnabled)
        {
            // AddComponent here runs no Awake, so the fields are set first and Awake is sent
            // afterwards by message; this is the order in which Unity applies inspector values and
            // then calls Awake.
            NxusPublisherSDK sdk = new GameObject("NxusPublisherSDK").AddComponent<NxusPublisherSDK>();
            sdk.androidApiKey = androidApiKey;
            sdk.debuggingEnabled = debuggingEnabled;
            sdk.testModeEnabled = testModeEnabled;
            // SendMessage reaches Awake even when it is private, since the lookup includes
            // non-public methods.
            sdk.gameObject.SendMessage("Awake");
        }

        static void RunAds()
        {
            // Debugging and test mode are both on here, and the final log reads them back from
            // Publisher.
            LoadPublisher("example-android-key", true, true);
            NxusPublisherSDK.showBanner("home_banner");
            // Loaded without showing, so the check below finds it and shows it; Publisher forgets
            // a placement once it has shown it.
            NxusPublisherSDK.loadInterstitial("level_end", false);
            if (NxusPublisherSDK.isInterstitialLoaded("level_end"))
                NxusPublisherSDK.showInterstitial("level_end");
            // With showAfterLoaded set, Publisher shows the ad during the load and records 5
            // seconds under pause. If the call never arrived, the key would be missing and the
            // lookup in the final log would throw KeyNotFoundException.
            NxusPublisherSDK.loadAutoCloseInterstitial("pause", 5, true);
            NxusPublisherSDK.setAppWallConfiguration("#202020", "#30C030", "More games");
            NxusPublisherSDK.loadAppWall("menu_wall", false);
            if (NxusPublisherSDK.isAppWallLoaded("menu_wall"))
                NxusPublisherSDK.showAppWall("menu_wall");
            NxusPublisherSDK.loadInstallOffer("shop_offer", false);
            if (NxusPublisherSDK.isInstallOfferLoaded("shop_offer"))
                NxusPublisherSDK.showInstallOffer("shop_offer");

            // Shown lists the ads in the order they were shown: interstitial level_end,
            // interstitial pause, app wall menu_wall, install offer shop_offer.
            Debug.Log("Ad library holds: key " + Publisher.ApiKey + ", debugging " + Publisher.DebuggingEnabled
                + ", test mode " + Publisher.TestModeEnabled + ", banner " + Publisher.Banner
                + ", auto-close seconds of pause " + Publisher.AutoCloseSeconds["pause"]
                + ", app wall configuration [" + string.Join(", ", Publisher.AppWallConfiguration)
                + "], shown: " + string.Join("; ", Publisher.Shown));
        }
    }
}
