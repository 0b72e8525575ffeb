/*
 * Drives each advertising component through a scene built with Helper and advanced with
 * EngineHost.Step, and checks the events each ad type raises. Ids registers the per-platform ids
 * under keys, Ad adds an ad and gives it a key, and Cycle checks the shared show, close, reward
 * and reload sequence. The rotation test also serves order lists from a local HttpListener on a
 * background thread. That thread counts its requests with Interlocked while the test thread reads
 * the counts. Every test starts from Helper.Reset in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;
using xLib.Advert;
using xLib.Advert.AdColonyAds;
using xLib.Advert.ApplovinAds;
using xLib.Advert.ChartboostAds;
using xLib.Advert.FacebookAds;
using xLib.Advert.Google;
using xLib.Advert.Unity;
using xLib.Advert.VungleAds;
using xLib.Info;
using Xunit;

namespace xLib.Tests
{
    public class AdvertTests
    {
        public AdvertTests() { Helper.Reset(); }

        /// <summary>
        /// Builds the scene, then advances the engine with Step(2) before the test body looks at
        /// anything.
        /// </summary>
        static void Run(Action build) { Helper.Scene(build); EngineHost.Step(2); }

        /// <summary>
        /// Reads the arguments as key and id pairs and gives each key the same id on Android and
        /// iOS. For eight arguments Range(0, 4) makes four entries, kv[0]/kv[1] through
        /// kv[6]/kv[7]. An odd last argument is dropped by the integer division.
        /// </summary>
        static void Ids(params string[] kv)
        {
            Helper.Add<MnIdPlatform>().info = Enumerable.Range(0, kv.Length / 2)
                .Select(i => new InfoIdPlatform { key = kv[2 * i], idAndroid = kv[2 * i + 1], idIOS = kv[2 * i + 1] }).ToArray();
        }

        /// <summary>
        /// Besides adding T through Helper.Add, sets the ad's own key field, which is what ties it
        /// to an entry made by Ids.
        /// </summary>
        static T Ad<T>(string key) where T : AdvertBase { var a = Helper.Add<T>(key); a.key = key; return a; }

        /// <summary>A loaded ad shows once, closes, rewards when asked, and is loaded again.</summary>
        static void Cycle(AdvertBase a, int rewards)
        {
            // n[0], n[1] and n[2] count show, close and reward events for this one cycle.
            var n = new int[3];
            a.onShow.AddListener(() => n[0]++); a.onClose.AddListener(() => n[1]++); a.onReward.AddListener(() => n[2]++);
            Assert.True(a.isLoaded, a.key);
            a.ShowBase();
            // One step must be enough for the ad to show, close, pay out when asked and load
            // again, which the second isLoaded check proves.
            EngineHost.Step();
            Assert.Equal(new[] { 1, 1, rewards }, n);
            Assert.True(a.isLoaded, a.key);
        }

        [Fact]
        public void RotationTakesOrderFromXmlAndShowsThroughMnAdvert()
        {
            // Port 0 makes the listener take a free port, whose number is read and released so
            // HttpListener can bind the same one.
            var probe = new TcpListener(IPAddress.Loopback, 0); probe.Start();
            string url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/"; probe.Stop();
            // The current region's entry holds the order [1, 0] beside a DEFAULT of [0]; the
            // expected [1, 0] below shows that the region entry is the one used.
            string region = PreciseLocale.GetRegion(), xml = "<o><DEFAULT><v>0</v></DEFAULT><" + region + "><v>1</v><v>0</v></" + region + "></o>";
            // Only /ok and /big are served; /big sends the order 300, which the Big ad must not
            // adopt.
            var pages = new Dictionary<string, string> { ["/ok"] = xml, ["/big"] = "<o><DEFAULT><v>300</v></DEFAULT></o>" };
            int bad = 0, broken = 0;
            var http = new HttpListener(); http.Prefixes.Add(url); http.Start();
            // A request for a path that is not served counts as bad and gets status 500 with an
            // empty body. A served page other than xml, which can only be /big, counts as broken.
            // GetContext throws once http.Stop runs, and the empty catch then ends the thread.
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        var c = http.GetContext(); bool ok = pages.TryGetValue(c.Request.Url.AbsolutePath, out var page);
                        if (!ok) Interlocked.Increment(ref bad);
                        else if (page != xml) Interlocked.Increment(ref broken);
                        c.Response.StatusCode = ok ? 200 : 500;
                        c.Response.OutputStream.Write(Encoding.UTF8.GetBytes(ok ? page : "")); c.Response.Close();
                    }
                }
                catch (Exception) { }
            }) { IsBackground = true }.Start();

            AdvertEmpty a = null, b = null; xAdvert inter = null, rewarded = null, big = null; MnAdvert mn = null;
            Run(() =>
            {
                // Each URL ends in '?', so anything appended to it falls into the query string and
                // Url.AbsolutePath stays /ok, /bad or /big. "1_2" is a plain id for the rewarded
                // ad.
                Ids("Order", url + "ok?", "Bad", url + "bad?", "R", "1_2", "Big", url + "big?");
                a = Ad<AdvertEmpty>("A"); b = Ad<AdvertEmpty>("B");
                // inter gets no preset indexOrder, so the [1, 0] it must end with can only come
                // from the served XML.
                inter = Helper.Add<xAdvert>(); inter.key = "Order"; inter.advert = new AdvertBase[] { a, b };
                big = Helper.Add<xAdvert>(); big.key = "Big"; big.indexOrder = new List<byte> { 0 }; big.advert = new AdvertBase[] { Ad<AdvertEmpty>("E") };
                rewarded = Helper.Add<xAdvert>(); rewarded.key = "Bad"; rewarded.indexOrder = new List<byte> { 0 };
                rewarded.advert = new AdvertBase[] { Ad<FacebookAdsRewarded>("R") };
                mn = Helper.Add<MnAdvert>(); mn.interstitial = inter; mn.rewarded = rewarded;
            });
            // Waits at most 500 steps of about 5 ms for two failed requests, two fetches of /big
            // and the new interstitial order. Ten more steps then let any late reply be handled
            // before the listener stops.
            for (int i = 0; i < 500 && (bad < 2 || broken < 2 || inter.indexOrder.Count < 2); i++) { EngineHost.Step(); Thread.Sleep(5); }
            for (int i = 0; i < 10; i++) { EngineHost.Step(); Thread.Sleep(10); }
            http.Stop();
            Assert.Equal(new byte[] { 1, 0 }, inter.indexOrder);
            // Exactly two requests reach the failing URL, and the failed fetch leaves rewarded's
            // preset [0] in place, as the served 300 leaves big's.
            Assert.Equal(2, bad);
            Assert.Equal(new byte[] { 0 }, rewarded.indexOrder);
            Assert.Equal(new byte[] { 0 }, big.indexOrder);

            string shown = ""; int[] n = new int[3];
            a.onShow.AddListener(() => shown += "A"); b.onShow.AddListener(() => shown += "B");
            mn.onShow += () => n[0]++; mn.onClose += () => n[1]++; mn.onReward += () => n[2]++;
            // With the order [1, 0] the two TryShowInterstitial calls show B and then A, and
            // ShowInterstitial(1) shows B, giving "BAB". mn's counters expect five shows and five
            // closes for the three interstitial and two rewarded calls, and two rewards.
            mn.TryShowInterstitial(); mn.TryShowInterstitial(); mn.ShowInterstitial(1);
            mn.TryShowRewarded(); mn.ShowRewarded(0);
            Assert.Equal("BAB", shown);
            Assert.Equal(new[] { 5, 5, 2 }, n);
        }

        [Fact]
        public void AdvertBaseShowsOnlyWhenLoadedAndReportsLoadFail()
        {
            FacebookAdsInterstitial f = null; string s = "";
            Run(() =>
            {
                // NoId has no entry from Ids, so its load fails: showing it raises no onShow, and
                // onLoadFail is the only event heard.
                f = Ad<FacebookAdsInterstitial>("NoId");
                f.onLoadFail.AddListener(() => s += "F"); f.onShow.AddListener(() => s += "S");
            });
            f.ShowBase();
            Assert.Equal("F", s);
            Assert.False(f.isLoaded);
        }

        [Fact]
        public void AdColonyZonesThroughMnAdColony()
        {
            AdColonyVideo v = null, other = null; AdColonyV4VC c = null;
            Run(() =>
            {
                // Adcolony-id supplies the app id and the two Adcolony- keys the zones. Other also
                // has an id, yet it is expected to stay unloaded.
                Ids("Adcolony-id", "app", "Adcolony-Splash", "z1", "Adcolony-Rewarded", "z2", "Other", "z3");
                Helper.Add<MnAdColony>();
                v = Ad<AdColonyVideo>("Adcolony-Splash"); c = Ad<AdColonyV4VC>("Adcolony-Rewarded"); other = Ad<AdColonyVideo>("Other");
            });
            Cycle(v, 0); Cycle(c, 1);
            Assert.False(other.isLoaded);
        }

        [Fact]
        public void AppLovinThroughMnAppLovinMessages()
        {
            AppLovinInterstitial i = null; AppLovinRewarded r = null;
            Run(() => { Ids("AppLovin-key", "sdk"); Helper.Add<MnAppLovin>("MnAppLovin"); i = Ad<AppLovinInterstitial>("I"); r = Ad<AppLovinRewarded>("R"); });
            Cycle(i, 0); Cycle(r, 1);
        }

        [Fact]
        public void ChartboostLocationsThroughMnChartboost()
        {
            ChartboostInterstitial i = null; ChartboostRewarded r = null; ChartboostInPlay p = null; ChartboostMoreApps m = null; string s = "";
            Run(() =>
            {
                Ids("Chartboost-id", "app", "Chartboost-sign", "sign"); Helper.Add<MnChartboost>();
                // Both ads use the key Default, which has no entry in Ids.
                i = Ad<ChartboostInterstitial>("Default"); r = Ad<ChartboostRewarded>("Default");
                p = Helper.Add<ChartboostInPlay>(); m = Helper.Add<ChartboostMoreApps>();
                p.onLoad.AddListener(() => s += "l"); p.onShow.AddListener(() => s += "s");
                m.onLoad.AddListener(() => s += "L"); m.onShow.AddListener(() => s += "S"); m.onClose.AddListener(() => s += "C");
            });
            Cycle(i, 0); Cycle(r, 1);
            // The trace of "lsLSCL": InPlay logs l on Load and s on the first Show, and its second
            // Show adds nothing. MoreApps logs L on Load, then S and C on Show, and a last L as it
            // loads again.
            p.Load(); p.Show(); p.Show(); m.Load(); m.Show();
            Assert.Equal("lsLSCL", s);
        }

        [Fact]
        public void FacebookAdsInterstitialRewardedAndNative()
        {
            FacebookAdsInterstitial i = null; FacebookAdsRewarded r = null; FacebookAdsNative nat = null; GameObject view = null;
            Run(() =>
            {
                Ids("FI", "1_2", "FR", "1_3", "FB-Native", "1_4");
                i = Ad<FacebookAdsInterstitial>("FI"); r = Ad<FacebookAdsRewarded>("FR");
                // The native ad's view is a child of nat and starts inactive, so Show has to
                // activate it and Hide has to deactivate it.
                nat = Helper.Add<FacebookAdsNative>(); view = new GameObject("view"); view.transform.SetParent(nat.transform);
                nat.refAd = view; nat.textTitle = view.AddComponent<Text>(); nat.textContext = view.AddComponent<Text>(); nat.textAction = view.AddComponent<Text>();
                view.SetActive(false);
            });
            Cycle(i, 0); Cycle(r, 1);
            // After one step the loaded native ad must have filled all three texts. Showing it
            // uses it up, so isLoaded turns false.
            nat.Load(); EngineHost.Step();
            Assert.True(nat.isLoaded);
            Assert.All(new[] { nat.textTitle, nat.textContext, nat.textAction }, t => Assert.NotEmpty(t.text));
            nat.Show(); EngineHost.Step();
            Assert.True(view.activeSelf);
            Assert.False(nat.isLoaded);
            nat.Hide();
            Assert.False(view.activeSelf);
        }

        [Fact]
        public void GoogleAdsBannerInterstitialAndRewardedOnTestDevice()
        {
            GoogleAdsBanner none = null, banner = null; GoogleAdsInterstitial i = null; GoogleAdsRewarded r = null; string s = "", type = null;
            Run(() =>
            {
                Ids("GI", "gi", "GR", "gr", "GB", "gb");
                // This machine's deviceUniqueIdentifier is listed as a test device; the rewarded
                // cycle below then expects the reward type "test".
                Helper.Add<MnSystemInfo>().idTestDevice = new[] { SystemInfo.deviceUniqueIdentifier };
                none = Helper.Add<GoogleAdsBanner>(); banner = Helper.Add<GoogleAdsBanner>(); banner.key = "GB";
                banner.onLoad.AddListener(() => s += "L");
                i = Ad<GoogleAdsInterstitial>("GI"); r = Ad<GoogleAdsRewarded>("GR");
            });
            // none has no key. Loading, showing, hiding and destroying it must print nothing that
            // contains "Error", while banner, keyed GB, loads once and logs L.
            none.Load(); none.Show(); none.Hide(); banner.Load();
            Assert.DoesNotContain("Error", Helper.Out(() => UnityEngine.Object.DestroyImmediate(none.gameObject)));
            Assert.Equal("L", s);
            // Each BannerSize value, with its names as they stand, must map to the very same
            // AdSize instance (Assert.Same), not to an equal copy.
            foreach (var (size, ad) in new[] { (BannerSize.Banner, AdSize.Banner), (BannerSize.MediumRectangle, AdSize.MediumRectangle),
                (BannerSize.IABBanne, AdSize.IABBanner), (BannerSize.Leaderboard, AdSize.Leaderboard), (BannerSize.SmartBanner, AdSize.SmartBanner) })
                Assert.Same(ad, GoogleAdsHelper.GetSize(size));
            // The handler is removed after the cycles so it does not stay on the shared
            // RewardBasedVideoAd.Instance.
            EventHandler<Reward> rewarded = (o, e) => type = e.Type;
            RewardBasedVideoAd.Instance.OnAdRewarded += rewarded;
            Cycle(i, 0); Cycle(r, 1);
            RewardBasedVideoAd.Instance.OnAdRewarded -= rewarded;
            Assert.Equal("test", type);
        }

        [Fact]
        public void UnityAdsFinishedRewardsSkippedDoesNot()
        {
            UnityAdsVideo rewarded = null, skippable = null;
            Run(() =>
            {
                Ids("Unity-id", "game", "UR", "rewardedVideo", "UV", "video");
                // MnUnityAds is keyed to the Unity-id entry. UR, with the id rewardedVideo, must
                // pay one reward per cycle, while UV, with video, pays none.
                Helper.Add<MnSystemInfo>(); Helper.Add<MnUnityAds>().key = "Unity-id";
                rewarded = Ad<UnityAdsVideo>("UR"); skippable = Ad<UnityAdsVideo>("UV");
            });
            Cycle(rewarded, 1); Cycle(skippable, 0);
        }

        [Fact]
        public void VungleIncentivizedPauseAndResume()
        {
            VungleVideo incentivized = null, plain = null;
            Run(() =>
            {
                Ids("Vungle-idAd", "app"); Helper.Add<MnVungle>();
                // Only the video with incentivized set pays a reward in Cycle.
                incentivized = Ad<VungleVideo>("V1"); incentivized.incentivized = true; plain = Ad<VungleVideo>("V2");
            });
            Cycle(incentivized, 1); Cycle(plain, 0);
            // Pausing the application must unload the plain video and resuming must load it again,
            // with no engine step in between.
            EngineHost.SendAll("OnApplicationPause", true);
            Assert.False(plain.isLoaded);
            EngineHost.SendAll("OnApplicationPause", false);
            Assert.True(plain.isLoaded);
        }
    }
}
