using UnityEngine;
using UnityEngine.UI;
using Xunit;
using xLib.Msn.Broadcast;
using xLib.Msn.Listen;
using xLib.Save;
using xLib.Tool;

namespace xLib.Tests
{
    public class CoreTests
    {
        public CoreTests() { Helper.Reset(); }

        [Fact]
        public void SecondSingletonIsDestroyed()
        {
            var first = Helper.Add<MnTime>();
            var second = Helper.Add<MnTime>();
            EngineHost.Step();

            Assert.Same(first, Singleton<MnTime>.ins);
            Assert.False(second.gameObject);
            Assert.True(first.gameObject);
        }

        [Fact]
        public void BroadcastReachesListenOfItsTypeAndKey()
        {
            int calls = 0, value = 0;
            Helper.Scene(() =>
            {
                var listen = Helper.Add<MsnListen>();
                listen.key = "Go";
                listen.onCall.AddListener(() => calls++);
                var listenInt = Helper.Add<MsnListenInt>();
                listenInt.key = "Go";
                listenInt.onCall.AddListener(v => value = v);
            });

            var send = Helper.Add<MsnBroadcastInt>();
            send.key = "Go";
            send.value = 7;
            send.Broadcast();
            Helper.Add<MsnBroadcast>().BroadcastDynamic("Other");
            Assert.Equal((0, 7), (calls, value));

            Helper.Add<MsnBroadcast>().BroadcastDynamic("Go");
            Assert.Equal(1, calls);
        }

        [Fact]
        public void SaveSurvivesANewStart()
        {
            var save = Helper.Add<MnSave>();
            var texture = new Texture2D(3, 5);
            save.player.Cash = 40;
            save.player.Level = 2;
            save.profile.Name = "Ann";
            save.profile.Sprite = Sprite.Create(texture, new Rect(0, 0, 3, 5), new Vector2(0.5f, 0.5f));
            Application.Quit();

            EngineHost.Reset();
            var next = Helper.Add<MnSave>();

            Assert.Equal((40, 2, "Ann"), (next.player.Cash, next.player.Level, next.profile.Name));
            Assert.Equal((3, 5), (next.profile.Sprite.texture.width, next.profile.Sprite.texture.height));
        }

        [Fact]
        public void LocalizeTextShowsTheLanguagesText()
        {
            Text known = null, missing = null;
            Helper.Scene(() =>
            {
                Helper.Add<MnLocalize>();
                known = Helper.Add<Text>();
                known.gameObject.AddComponent<LocalizeText>().key = "Waiting";
                missing = Helper.Add<Text>();
                missing.gameObject.AddComponent<LocalizeText>().key = "NoSuchKey";
            });
            EngineHost.Step();

            Assert.Equal("Waiting...", known.text);
            Assert.Equal("NoSuchKey", missing.text);
        }
    }
}
