/*
 * Checks that each static call of NxusPublisherSDK ends up in Publisher and leaves the expected
 * state there. All tests share Publisher's static state and the one bridge loaded by the static
 * constructor. Shown is never cleared, so the assertions test for containment rather than for
 * exact lists.
 */
using com.nxus.publisher;
using Example;
using Xunit;

namespace QuickGolf.Tests
{
    /// <summary>
    /// The ad bridge, through NxusPublisherSDK's static calls, reaching the ad library's
    /// stand-in. The bridge keeps its first Awake for the whole run, so the class makes it once,
    /// whichever test runs first, and each test uses placements of its own.
    /// </summary>
    public class AdBridgeTests
    {
        /// <summary>
        /// Runs once, before the first test of the class, whichever test that is; xUnit makes a new
        /// instance for each test, but the static constructor does not run again.
        /// </summary>
        static AdBridgeTests()
        {
            Program.LoadPublisher("first-key", false, true);
        }

        [Fact]
        public void FirstAwakeInitializesTheLibraryAndLaterAwakesChangeNothing()
        {
            Assert.Equal("first-key", Publisher.ApiKey);
            Assert.False(Publisher.DebuggingEnabled);
            Assert.True(Publisher.TestModeEnabled);

            // Every value differs from the first load; because they all stay the same, this call
            // never reached initializeForUnityWithApiKey or setTestModeEnabled, which would
            // overwrite them.
            Program.LoadPublisher("second-key", true, false);

            Assert.Equal("first-key", Publisher.ApiKey);
            Assert.False(Publisher.DebuggingEnabled);
            Assert.True(Publisher.TestModeEnabled);
        }

        [Fact]
        public void ShowBannerLoadsTheBanner()
        {
            NxusPublisherSDK.showBanner("banner-1");

            Assert.Equal("banner-1", Publisher.Banner);
        }

        [Fact]
        public void InterstitialIsLoadedThenShownOrShownAtOnce()
        {
            // No other test uses inter-1, so it starts unloaded.
            Assert.False(NxusPublisherSDK.isInterstitialLoaded("inter-1"));
            NxusPublisherSDK.loadInterstitial("inter-1", false);
            Assert.True(NxusPublisherSDK.isInterstitialLoaded("inter-1"));
            Assert.DoesNotContain("interstitial inter-1", Publisher.Shown);
            NxusPublisherSDK.showInterstitial("inter-1");
            Assert.Contains("interstitial inter-1", Publisher.Shown);
            // Publisher's Show removes the placement, so a shown interstitial no longer counts as
            // loaded.
            Assert.False(NxusPublisherSDK.isInterstitialLoaded("inter-1"));

            // With showAfterLoaded set, the ad is shown during the load, without a separate show
            // call.
            NxusPublisherSDK.loadAutoCloseInterstitial("inter-2", 7, true);
            Assert.Contains("interstitial inter-2", Publisher.Shown);
            Assert.Equal(7, Publisher.AutoCloseSeconds["inter-2"]);
        }

        [Fact]
        public void AppWallIsConfiguredLoadedAndShown()
        {
            NxusPublisherSDK.setAppWallConfiguration("#101010", "#20A020", "More games");
            // The arrays are compared element by element, in the order background color, button
            // color, title.
            Assert.Equal(new[] { "#101010", "#20A020", "More games" }, Publisher.AppWallConfiguration);

            NxusPublisherSDK.loadAppWall("wall-1", false);
            Assert.True(NxusPublisherSDK.isAppWallLoaded("wall-1"));
            NxusPublisherSDK.showAppWall("wall-1");
            Assert.Contains("app wall wall-1", Publisher.Shown);
        }

        [Fact]
        public void InstallOfferIsLoadedAndShown()
        {
            NxusPublisherSDK.loadInstallOffer("offer-1", false);
            Assert.True(NxusPublisherSDK.isInstallOfferLoaded("offer-1"));
            NxusPublisherSDK.showInstallOffer("offer-1");
            Assert.Contains("install offer offer-1", Publisher.Shown);
        }
    }
}
