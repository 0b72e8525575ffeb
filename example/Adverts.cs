// The example's adverts part: MnAdvert with an interstitial and a rewarded rotation over a few network adapters in
// the scene, and one ad of each shown through it. The order urls point at a local port where nothing listens, so each
// rotation tries twice and keeps its serialized order.
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using xLib;
using xLib.Advert;
using xLib.Advert.Google;
using xLib.Advert.Unity;
using xLib.Info;

static class Adverts
{
    /// <summary>Adds the ids the adverts need to ids, and MnAdvert, MnUnityAds and the adapters to the scene being built.</summary>
    public static void Build(MnIdPlatform ids)
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        string order = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/order.xml?";
        probe.Stop();
        ids.info = ids.info.Concat(new[]
        {
            Id("Advert-Interstitial", order), Id("Advert-Rewarded", order),
            Id("Google-Interstitial", "ca-app-pub-0000000000000000/0000000000"),
            Id("Unity-id", "1000000"), Id("Unity-Rewarded", "rewardedVideo")
        }).ToArray();

        var adverts = new GameObject("Adverts");
        Add<MnUnityAds>(adverts, "MnUnityAds").key = "Unity-id";
        var advert = Add<MnAdvert>(adverts, "MnAdvert");
        advert.interstitial = Rotation(adverts, "Advert-Interstitial", Add<GoogleAdsInterstitial>(adverts, "Google-Interstitial"), Add<AdvertEmpty>(adverts, "Empty"));
        advert.rewarded = Rotation(adverts, "Advert-Rewarded", Add<UnityAdsVideo>(adverts, "Unity-Rewarded"));
    }

    /// <summary>Waits for the rotations' orders, then shows an interstitial and a rewarded ad.</summary>
    public static void Play()
    {
        var advert = MnAdvert.ins;
        advert.onShow += () => Debug.Log("Advert shown");
        advert.onClose += () => Debug.Log("Advert closed");
        advert.onReward += () => Debug.Log("Advert rewarded");
        for (int i = 0; i < 30; i++) { EngineHost.Step(); Thread.Sleep(10); }
        Debug.Log("Interstitial order: " + string.Join(",", advert.interstitial.indexOrder));
        advert.TryShowInterstitial();
        advert.TryShowRewarded();
        EngineHost.Step();
    }

    static xAdvert Rotation(GameObject parent, string key, params AdvertBase[] advert)
    {
        var rotation = Add<xAdvert>(parent, key);
        rotation.key = key;
        rotation.advert = advert;
        rotation.indexOrder = Enumerable.Range(0, advert.Length).Select(i => (byte)i).ToList();
        return rotation;
    }

    static InfoIdPlatform Id(string key, string id) { return new InfoIdPlatform { key = key, idAndroid = id, idIOS = id }; }

    static T Add<T>(GameObject parent, string key) where T : Component
    {
        var child = new GameObject(key);
        child.transform.SetParent(parent.transform);
        var component = child.AddComponent<T>();
        if (component is AdvertBase ad) ad.key = key;
        return component;
    }
}
