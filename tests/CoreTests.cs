/*
 * Checks two core behaviours on a reset engine host: of two MnTime components only the first
 * survives a step as MnTime.ins, and values set on MnSave, sprite included, come back in a new
 * MnSave after a quit and a full host reset.
 */
using UnityEngine;
using Xunit;
using xLib.Save;

namespace xLib.Tests
{
    public class CoreTests
    {
        /// <summary>
        /// xUnit builds a new instance per test, so every test starts from an empty host.
        /// </summary>
        public CoreTests() { Helper.Reset(); }

        [Fact]
        public void SecondSingletonIsDestroyed()
        {
            var first = Helper.Add<MnTime>();
            var second = Helper.Add<MnTime>();
            EngineHost.Step();

            Assert.Same(first, MnTime.ins);
            Assert.False(second.gameObject);
            Assert.True(first.gameObject);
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
    }
}
