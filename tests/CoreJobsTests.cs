/*
 * Exercises xLib's small behaviours against EngineHost: message broadcast and listen, relays for
 * engine callbacks, pause and time, waits, triggers and counters, serialization, saving, reset,
 * localization, level loading, resources and analytics. Each test builds objects through Helper,
 * runs frames with EngineHost.Step or sends application messages with EngineHost.SendAll, and
 * checks the order in which listeners fire. Listeners write to the shared log through the Hook
 * overloads. Log joins the entries and clears them, so each assertion sees only what happened
 * since the previous one. The constructor calls Helper.Reset before every test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using xLib.Msn.Broadcast;
using xLib.Msn.Listen;
using xLib.Msn.Register;
using xLib.Save;
using xLib.Serialization.Generic;
using xLib.Tool;
using xLib.Tool.Button;
using xLib.Tool.EventEngine;
using xLib.UnityEvents;
using xLib.xEvent;

namespace xLib.Tests
{
    public class CoreJobsTests
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so every test starts with an empty log.
        /// </summary>
        readonly List<string> log = new List<string>();

        public CoreJobsTests() { Helper.Reset(); }

        string Log() { var s = string.Join(" ", log); log.Clear(); return s; }

        void Hook(UnityEvent e, string s) { e.AddListener(() => log.Add(s)); }
        /// <summary>
        /// Appends the value to the tag, so a bool true logs as "bkTrue" and an int 4 as "ik4".
        /// </summary>
        void Hook<T>(UnityEvent<T> e, string s) { e.AddListener(v => log.Add(s + v)); }
        void Hook(EventBool e, UnityEvent t, UnityEvent f, string s) { Hook(e, s); Hook(t, s + "T"); Hook(f, s + "F"); }

        [Fact]
        public void MessagesReachTheirTypeAndKey()
        {
            var objs = new List<GameObject>();
            Helper.Scene(() =>
            {
                foreach (var k in new[] { "k", "x" })
                {
                    var go = new GameObject(k);
                    Hook(go.AddComponent<MsnListen>().onCall, "v" + k);
                    Hook(go.AddComponent<MsnListenBool>().onCall, "b" + k);
                    Hook(go.AddComponent<MsnListenFloat>().onCall, "f" + k);
                    Hook(go.AddComponent<MsnListenInt>().onCall, "i" + k);
                    Hook(go.AddComponent<MsnListenString>().onCall, "s" + k);
                    // Every listener takes its object's name as its key.
                    foreach (var l in go.GetComponents<MsnListenBase>()) { l.key = k; l.workDisabled = k == "k"; }
                    objs.Add(go);
                }
                var parent = Helper.Add<MsnRegisterChild>("p");
                var shot = parent.gameObject.AddComponent<MsnListen>();
                shot.key = "ShotButton"; Hook(shot.onCall, "shot");
                var c = Helper.Add<MsnListen>("child");
                c.transform.SetParent(parent.transform);
                c.gameObject.SetActive(false);
                c.key = "c"; Hook(c.onCall, "c");
            });
            // The broadcasters are made after the scene is built and all have the key k, so
            // Broadcast reaches only the k listener of the matching type.
            var bo = new GameObject("B");
            var b0 = bo.AddComponent<MsnBroadcast>(); var b1 = bo.AddComponent<MsnBroadcastBool>();
            var b2 = bo.AddComponent<MsnBroadcastFloat>(); var b3 = bo.AddComponent<MsnBroadcastInt>(); var b4 = bo.AddComponent<MsnBroadcastString>();
            foreach (var b in bo.GetComponents<MsnBroadcastBase>()) b.key = "k";
            b1.value = true; b2.value = 3; b3.value = 4; b4.value = "S";
            b0.Broadcast(); b1.Broadcast(); b2.Broadcast(); b3.Broadcast(); b4.Broadcast();
            Assert.Equal("vk bkTrue fk3 ik4 skS", Log());
            // On the plain broadcaster the dynamic argument is the key, so "x" reaches object x.
            // The typed broadcasters take a value and keep the key k.
            b0.BroadcastDynamic("x"); b1.BroadcastDynamic(false); b2.BroadcastDynamic(5); b3.BroadcastDynamic(6); b4.BroadcastDynamic("D");
            Assert.Equal("vx bkFalse fk5 ik6 skD", Log());

            // workDisabled: "k" hears while disabled, "x" only when enabled again
            foreach (var go in objs) go.SetActive(false);
            b0.Broadcast(); b0.BroadcastDynamic("x");
            objs[1].SetActive(true); b0.BroadcastDynamic("x");
            // the inactive child is registered by MsnRegisterChild; FxButton sends "ShotButton"
            b0.BroadcastDynamic("c");
            Helper.Add<FxButton>().OnPointerClick(new PointerEventData());
            // The trace: vk from the broadcast while inactive, nothing from the first x call, vx
            // once x is active again, c from the inactive child, and shot from the click.
            Assert.Equal("vk vx c shot", Log());
        }

        [Fact]
        public void EventRelaysSendAtRegistrationAndOnChange()
        {
            Helper.Scene(() =>
            {
                var go = new GameObject("relays");
                go.AddComponent<MnSystemInfo>().idTestDevice = new[] { SystemInfo.deviceUniqueIdentifier };
                go.AddComponent<MnSave>();
                var p = go.AddComponent<OnPaused>(); Hook(p.onCondition, p.onTrue, p.onFalse, "p");
                var t = go.AddComponent<OnTestDevice>(); Hook(t.onCondition, t.onTrue, t.onFalse, "t");
                var c = go.AddComponent<OnPlayerCash>(); Hook(c.eventInt, "c"); Hook(c.eventString, "C");
                var l = go.AddComponent<OnPlayerLevel>(); Hook(l.eventInt, "l"); Hook(l.eventString, "L");
                Hook(go.AddComponent<OnProfileName>().onCondition, "n");
                go.AddComponent<OnProfileSprite>().onCondition.AddListener(s => log.Add("s" + (s ? s.name : "-")));
            });
            // Every relay reports its current state as it registers: not paused, a test device
            // because this device's id is listed, cash and level 0, an empty name and no sprite,
            // logged as "s-".
            Assert.Equal("pFalse pF tTrue tT c0 C0 l0 L0 n s-", Log());

            var pause = Helper.Add<SetPause>();
            // The repeated Set(true) is not reported again, so a single pTrue pT comes before
            // pFalse pF; each later change reports once, in the order made.
            pause.Set(true); pause.Set(true); pause.Set(false);
            MnSystemInfo.ins.isTestDevice = false;
            var save = MnSave.ins;
            save.player.Cash = 5; save.player.Level = 2; save.profile.Name = "Bob";
            save.profile.Sprite = Sprite.Create(new Texture2D(1, 1) { name = "me" }, new Rect(0, 0, 1, 1), Vector2.zero);
            Assert.Equal("pTrue pT pFalse pF tFalse tF c5 C5 l2 L2 nBob sme", Log());
        }

        [Fact]
        public void LifecycleRelaysFollowTheEngine()
        {
            GameObject go = null; OnLateStarted late = null;
            Helper.Scene(() =>
            {
                go = new GameObject("life");
                // Each relay's public onCondition field is read by reflection and tagged with its
                // type name minus the first two letters, so OnAwaked logs "Awaked".
                foreach (var t in new[] { typeof(OnAwaked), typeof(OnEnabled), typeof(OnStarted), typeof(OnFixedUpdated),
                    typeof(OnUpdated), typeof(OnLateUpdated), typeof(OnDisabled), typeof(OnDestroyed) })
                    Hook((UnityEvent)t.GetField("onCondition").GetValue(go.AddComponent(t)), t.Name.Substring(2));
                late = Helper.Add<OnLateStarted>("late");
                late.delay = 0.05f; Hook(late.onCondition, "Late");
            });
            // Only the awake and enable relays fire while the scene is built; the start and update
            // relays wait for the first Step.
            Assert.Equal("Awaked Enabled", Log());
            EngineHost.Step();
            Assert.Equal("Started FixedUpdated Updated LateUpdated", Log());
            // Destroy is queued until the end of the frame, so the disable and destroy relays both
            // appear in the log read after the next Step.
            go.SetActive(false); UnityEngine.Object.Destroy(go);
            var invoked = late.gameObject.AddComponent<OnInvoked>();
            // The invoke after 0.03 s is expected on the second step and the late start after 0.05
            // s on the third.
            Hook(invoked.onCondition, "Invoked"); invoked.OnInvoke(0.03f);
            EngineHost.Step(); Assert.Equal("Disabled Destroyed", Log());
            EngineHost.Step(); Assert.Equal("Invoked", Log());
            EngineHost.Step(); Assert.Equal("Late", Log());

            var f = late.gameObject.AddComponent<OnApplicationFocused>(); Hook(f.onCondition, f.onTrue, f.onFalse, "f");
            var a = late.gameObject.AddComponent<OnApplicationPaused>(); Hook(a.onCondition, a.onTrue, a.onFalse, "a");
            // SendAll delivers the application messages to the relays just added, and each logs
            // its value and its true or false event.
            EngineHost.SendAll("OnApplicationFocus", false); EngineHost.SendAll("OnApplicationPause", true);
            Assert.Equal("fFalse fF aTrue aT", Log());
        }

        [Fact]
        public void OnWaitedWaitsScaledOrUnscaled()
        {
            // With isSingle set, the two OnWait calls below give one w.
            var w = Helper.Add<OnWaited>();
            w.isSingle = true; Hook(w.onCondition, "w");
            // At time scale 0 the wait still fires within three steps. Once isUnscaled is cleared,
            // a wait stalls until the scale is back at 1 and then fires.
            Time.timeScale = 0;
            w.OnWait(0.05f); w.OnWait(0.05f);
            EngineHost.Step(3); Assert.Equal("w", Log());
            w.isUnscaled = false; w.OnWait(0.05f);
            EngineHost.Step(5); Assert.Equal("", Log());
            Time.timeScale = 1;
            EngineHost.Step(3); Assert.Equal("w", Log());
            w.OnWait(0.05f); w.CancelWaiting();
            EngineHost.Step(5); Assert.Equal("", Log());
            // A wait started before a deactivate and reactivate, plus a new one after, still
            // yields a single w.
            w.OnWait(0.05f); w.gameObject.SetActive(false); w.gameObject.SetActive(true); w.OnWait(0.05f);
            EngineHost.Step(5); Assert.Equal("w", Log());
        }

        [Fact]
        public void TriggersCollidersAndCount()
        {
            GameObject go = null;
            Helper.Scene(() =>
            {
                go = new GameObject("self");
                var t = go.AddComponent<OnTrigger>(); go.AddComponent<xCollider>(); var c = go.AddComponent<OnCollider>();
                // Both relays accept another collider whose name is A or whose tag is T.
                t.otherName = c.otherName = new[] { "A" };
                t.otherTag = c.otherTag = new[] { "T" };
                Hook(t.onEnter, "in"); Hook(t.onExit, "out");
                Hook(c.onEnter, "cin"); Hook(c.onExit, "cout");
            });
            // Each other object gets an xCollider and a Collider, and only the Collider goes with
            // the message.
            Func<string, string, Collider> other = (name, tag) => new GameObject(name) { tag = tag }.AddComponent<xCollider>().gameObject.AddComponent<Collider>();
            Collider a = other("A", ""), b = other("B", "T"), c2 = other("C", "");
            foreach (var o in new[] { a, a, b, c2 }) go.SendMessage("OnTriggerEnter", o);
            foreach (var o in new[] { a, a, c2 }) go.SendMessage("OnTriggerExit", o);
            // The expected log reads: A enters (in cin), A again (in only), B through its tag (in
            // cin), and C, matching neither, adds nothing. On exit, A gives out cout, A again out,
            // and C nothing.
            Assert.Equal("in cin in in cin out cout out", Log());

            var n = Helper.Add<OnCount>();
            n.valueMax = 2; Hook(n.onMin, "min"); Hook(n.onMax, "max");
            // With valueMax 2 this sequence must raise onMax once and onMin once.
            foreach (var v in new[] { 1, 1, 1, -1, -2, -1, 1 }) n.AddCount(v);
            Assert.Equal("max min", Log());
        }

        /// <summary>
        /// Rounds to four places so float results such as 0.1f compare equal to the double literals
        /// in the tuples.
        /// </summary>
        static double R(float v) { return System.Math.Round(v, 4); }

        [Fact]
        public void TimeFollowsEngineAndPause()
        {
            Helper.Add<MnTime>();
            int pauses = 0; Action<bool> onPause = v => pauses++;
            MnTime.onPause += onPause;
            // Step(1, 0.1f) gives both frame deltas 0.1, and the fixed step reads 0.02.
            EngineHost.Step(1, 0.1f);
            Assert.Equal((0.1, 0.1, 0.02), (R(MnTime.deltaTime), R(MnTime.lateDeltaTime), R(MnTime.fixedDeltaTime)));
            // The repeated SetPause(true) is not reported, so onPause counts 2 in all, once for
            // true and once for false.
            MnTime.SetPause(true); MnTime.SetPause(true);
            EngineHost.Step(1, 0.1f);
            Assert.Equal((0, 0, 0.1), (MnTime.deltaTime, MnTime.fixedDeltaTime, R(MnTime.unscaledDeltaTime)));
            MnTime.SetPause(false);
            // A time scale of 0.5 turns the 0.1 s step into a deltaTime of 0.05.
            Helper.Add<TimeScale>().Set(0.5f);
            EngineHost.Step(1, 0.1f);
            MnTime.onPause -= onPause;
            Assert.Equal((2, 0.5, 0.05), (pauses, Time.timeScale, R(MnTime.deltaTime)));
        }

        [Serializable]
        class Probe : ISerializable
        {
            /// <summary>
            /// miss starts at 9 so the test can see that a missing entry leaves the field
            /// unchanged.
            /// </summary>
            public int i, miss = 9;

            public Probe() { }
            Probe(SerializationInfo info, StreamingContext c)
            {
                // GetObjectData never writes "none", so TryGetInt leaves miss at 9 and prints a
                // "TryGetInt: none" message.
                info.TryGetInt("i", ref i); info.TryGetInt("none", ref miss);
            }

            public void GetObjectData(SerializationInfo info, StreamingContext c)
            {
                info.AddValue("i", i);
            }
        }

        [Fact]
        public void SerializerRoundTripAndWarnings()
        {
            Probe q = null;
            var text = Helper.Out(() => q = (Probe)StSerializer.Deserialize(StSerializer.Serialize(new Probe { i = -3 })));
            Assert.Equal((-3, 9), (q.i, q.miss));
            Assert.Contains("TryGetInt: none", text);

            text = Helper.Out(() =>
            {
                // Bytes that are not a serialized object give null and a "Fail Deserialize"
                // message, and TryDeserialize on such bytes leaves q as it was, with i still -3.
                // Serializing a Texture2D gives null and a "Fail Serialize" message.
                Assert.Null(StSerializer.Deserialize(new byte[] { 1, 2, 3 }));
                StSerializer.TryDeserialize(ref q, new byte[] { 1 });
                Assert.Null(StSerializer.Serialize(new Texture2D(1, 1)));
            });
            Assert.Equal(-3, q.i);
            Assert.Contains("Fail Deserialize", text); Assert.Contains("Fail Serialize", text);
        }

        [Fact]
        public void PlayerPrefsStoreBytesAndBools()
        {
            var data = new byte[] { 1, 2, 3 };
            // Get still returns the bytes after k.dat is deleted, so the file is not their only
            // copy; DeleteAll removes them everywhere.
            StPlayerPrefs.Set("k", data); Assert.Equal(data, StPlayerPrefs.Get("k"));
            File.Delete(Path.Combine(Application.persistentDataPath, "k.dat"));
            Assert.Equal(data, StPlayerPrefs.Get("k"));
            StPlayerPrefs.DeleteAll(); Assert.Null(StPlayerPrefs.Get("k"));

            var set = Helper.Add<PlayerPrefsSetBool>(); var get = Helper.Add<PlayerPrefsGetBool>();
            set.key = get.key = "b"; get.value = true;
            Hook(get.onCondition, get.onTrue, get.onFalse, "g");
            // The first Get, before b is stored, reports true, the value set on get; each later
            // Get reports what Set stored.
            get.Get(); set.Set(false); get.Get(); set.Set(true); get.Get();
            Assert.Equal("gTrue gT gFalse gF gTrue gT", Log());
            EngineHost.Reset(); Assert.Equal(1, PlayerPrefs.GetInt("b")); // saved to disk
        }

        [Fact]
        public void ButtonResetDeletesAllOnNextStart()
        {
            MnPopup popup = null;
            Helper.Scene(() =>
            {
                var go = new GameObject("managers");
                go.AddComponent<MnLocalize>(); go.AddComponent<MnSave>();
                popup = go.AddComponent<MnPopup>();
                (popup.window = new GameObject("window")).SetActive(false);
                popup.textHeaderWindow = popup.window.AddComponent<Text>();
                popup.textInfoWindow = Helper.Add<Text>("info");
            });
            var reset = Helper.Add<ButtonReset>();
            MnSave.ins.player.Cash = 7;
            // TryReset only opens the confirmation popup. Closing it cancels, so no xResetAll key
            // is stored.
            reset.TryReset();
            Assert.Equal("True Warning|All data will be deleted. Continue?", popup.window.activeSelf + " " + popup.textHeaderWindow.text + "|" + popup.textInfoWindow.text);
            popup.CloseWindow();
            Assert.False(popup.window.activeSelf || PlayerPrefs.HasKey("xResetAll"));

            // Accepting closes the window but deletes nothing yet, and player.dat is still
            // written.
            reset.TryReset(); popup.AcceptWindow();
            var saved = Path.Combine(Application.persistentDataPath, "player.dat");
            Assert.True(!popup.window.activeSelf && File.Exists(saved)); // saved on quit
            EngineHost.Reset(); // next start, same data
            Helper.Scene(() => Helper.Add<MnSave>("save"));
            // On the next start MnSave drops the saved cash of 7 and the player.dat file, and it
            // removes the xResetAll key.
            Assert.Equal(0, MnSave.ins.player.Cash);
            Assert.False(File.Exists(saved) || PlayerPrefs.HasKey("xResetAll"));
        }

        [Fact]
        public void LocalizeAndFormatFollowLanguage()
        {
            Text loc = null, fmt = null, pat = null;
            Helper.Scene(() =>
            {
                Helper.Add<MnLocalize>();
                var lt = (loc = Helper.Add<Text>()).gameObject.AddComponent<LocalizeText>();
                // With onEnable set, LocalizeText refreshes every time its object is enabled.
                lt.key = "Waiting"; lt.onEnable = true;
                var f = (fmt = Helper.Add<Text>()).gameObject.AddComponent<FormatText>();
                f.key = "Waiting"; f.front = "<"; f.end = ">";
                var p = (pat = Helper.Add<Text>()).gameObject.AddComponent<FormatText>();
                // This key is a pattern that is filled with args, giving a-b in every language.
                p.key = "{0}-{1}"; p.args = new[] { "a", "b" };
            });
            Func<string> texts = () => loc.text + " " + fmt.text + " " + pat.text;
            EngineHost.Step();
            // English gives "Waiting..." for the key Waiting, and FormatText wraps it in front and
            // end.
            Assert.Equal("Waiting... <Waiting...> a-b", texts());
            // With the language None, keys are shown as they stand.
            MnLocalize.ins.SetLanguage("None");
            Assert.Equal("Waiting <Waiting> a-b", texts());
            MnLocalize.ins.SetLanguage("English");
            // SetKey leaves the text unchanged until the object is enabled again.
            loc.GetComponent<LocalizeText>().SetKey("AllDataWillBeDeleted");
            Assert.Equal("Waiting...", loc.text);
            loc.gameObject.SetActive(false); loc.gameObject.SetActive(true);
            Assert.Equal("All data will be deleted. Continue?", loc.text);
        }

        /// <summary>
        /// Names of the active scene's root objects, separated by spaces.
        /// </summary>
        static string Roots() { return string.Join(" ", SceneManager.GetActiveScene().GetRootGameObjects().Select(o => o.name)); }

        [Fact]
        public void LoadLevelReplacesSceneKeepsDontDestroy()
        {
            MnLoader loader = null; LoadLevel level = null;
            Helper.Scene(() =>
            {
                var go = new GameObject("keep");
                loader = go.AddComponent<MnLoader>();
                level = go.AddComponent<LoadLevel>();
                go.AddComponent<DontDestroyOnLoad>();
                Hook(go.AddComponent<OnLevelLoadStartEarly>().onCondition, "start");
                Hook(go.AddComponent<OnLevelLoadFinishLate>().eventUnity, "end");
                // old is a plain root object that a level load must remove.
                new GameObject("old");
            });
            EngineHost.AddScene("A", () => new GameObject("inA"));
            EngineHost.AddScene("B", () => new GameObject("inB"));
            // Index 1 loads scene A, the first scene added. This call finishes the load within the
            // call, so start and end both log at once.
            loader.LoadLevel(1, false);
            // keep is not among the active scene's roots, and old is gone.
            Assert.Equal("start end|inA", Log() + "|" + Roots());
            // LoadLevel.Load finishes on the next Step: start logs now, and end and the new roots
            // come after it.
            level.Load("B");
            Assert.Equal("start|inA", Log() + "|" + Roots());
            EngineHost.Step();
            Assert.Equal("end|inB", Log() + "|" + Roots());
            level.Load(1); EngineHost.Step();
            Assert.Equal("start end|inA", Log() + "|" + Roots());
            loader.LoadLevel("B", false);
            Assert.Equal("start end|inB", Log() + "|" + Roots());
            // The kept object survives every load and can still be found by name.
            Assert.True(loader && GameObject.Find("keep"));
        }

        [Fact]
        public void ResourceUrlAndAnalytics()
        {
            var res = Helper.Add<LoadResource>(); res.paths = new[] { "Localize" };
            var url = Helper.Add<OpenURL>(); url.url = "http://a.test";
            // Helper.Out returns what is printed during the calls, which the two Contains checks
            // read.
            var text = Helper.Out(() => { res.Work(); url.Open(); });
            Assert.Contains("Loaded Localize: 1", text); // English.txt
            Assert.Contains("Application.OpenURL: http://a.test", text);

            Helper.Add<MnAnalytics>();
            var a = Helper.Add<AnalyticsHelper>();
            // Each event carries one parameter. The screen name goes out as an event named Screen
            // with the parameter name.
            a.LogScreen("menu"); a.LogEvent("buy", "item", "sword"); a.LogEvent("win", "score", 3);
            Assert.Equal("Screen [name, menu]|buy [item, sword]|win [score, 3]",
                string.Join("|", UnityEngine.Analytics.Analytics.sent.Select(e => e.Key + " " + e.Value.Single())));
        }
    }
}
