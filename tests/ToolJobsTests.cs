/*
 * Exercises the tool components on a reset engine host, stepping frames by hand with
 * EngineHost.Step so each check sees a known count of updates and fixed updates. Small helpers
 * make bare objects, add components, compare vectors within a tolerance and print active flags as
 * a string of digits. The tests cover transform offsets, motion-derived acceleration, clamps,
 * followers, a floating origin, spawners, input keys and visualizers, UI wrappers, reference
 * groups, tweens, the builder pass, and colour, profile and platform id helpers. Expected numbers
 * come from the frame length, usually 0.02 s, times the speeds set in each test.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using xLib.Builder;
using xLib.Colors;
using xLib.EventPointer;
using xLib.Info;
using xLib.RefGroup;
using xLib.Tool;
using xLib.Tool.Transforms;
using xLib.Tween;
using xLib.UI;
using xLib.Visionalize;
using xLib.xInput;

namespace xLib.Tests
{
    public class ToolJobsTests
    {
        /// <summary>
        /// xUnit builds a new instance per test, so each test starts from an empty host.
        /// </summary>
        public ToolJobsTests() { Helper.Reset(); }

        /// <summary>
        /// Passes when the difference is shorter than 0.001; the message shows both vectors.
        /// </summary>
        static void Near(Vector3 expected, Vector3 actual) { Assert.True((expected - actual).magnitude < 1e-3f, expected + " != " + actual); }

        static Vector3 V(float x, float y, float z) { return new Vector3(x, y, z); }

        static T Add<T>(GameObject go = null) where T : Component { return (go ?? new GameObject()).AddComponent<T>(); }

        static Transform Child(Transform parent) { var t = new GameObject().transform; t.SetParent(parent, false); return t; }

        static GameObject[] Objects(int n) { return Enumerable.Range(0, n).Select(i => new GameObject()).ToArray(); }

        /// <summary>
        /// Active, inactive, active prints as "101", so a whole array is checked in one assert.
        /// </summary>
        static string Active(GameObject[] a) { return string.Concat(a.Select(o => o.activeSelf ? 1 : 0)); }

        /// <summary>
        /// One frame of 0.02 s by default, which also holds one fixed step of 0.02 s.
        /// </summary>
        static void Step(int frames = 1, float deltaTime = 0.02f) { EngineHost.Step(frames, deltaTime); }

        /// <summary>
        /// Counts its builds and records the byte the nearest BuilderData maps "Wheel" to, so the
        /// builder test can see that each part ran once and after the data's dictionary was ready.
        /// </summary>
        public class Part : BuilderBase
        {
            public int builds; public byte key;
            protected override void TryBuild() { builds++; key = GetComponentInParent<BuilderData>().keyPart.dictionary["Wheel"]; }
        }

        [Fact]
        public void xTransformOffsetsAddsAndResetsToDefault()
        {
            var t = new GameObject().transform;
            t.localPosition = V(1, 2, 3); t.localScale = V(2, 2, 2);
            var x = Add<xTransform>(t.gameObject);
            // Offsets are measured from the default position (1, 2, 3), so a second offset of one
            // replaces the first and x ends at 2, not 3.
            x.LocalPositionOffset(Vector3.right); x.LocalPositionOffset(Vector3.right);
            Near(V(2, 2, 3), t.localPosition);
            // Adds build on the current value while offsets restart from the default: position
            // (2,2,3) plus x 1, plus z 1, then y set to 2 + 5, gives (3,7,4); scale (2,2,2) offset
            // x 1, plus (1,1,1), plus y 1 gives (4,4,3).
            x.LocalPositionAdd(Vector3.right); x.LocalPositionAddZ(1); x.LocalPositionOffsetY(5);
            x.LocalScaleOffsetX(1); x.LocalScaleAdd(Vector3.one); x.LocalScaleAddY(1);
            // Rotation starts at identity: z offset 30, y added 10, x offset 5 gives Euler (5, 10,
            // 30).
            x.LocalEulerOffset(V(0, 0, 30)); x.LocalEulerAddY(10); x.LocalEulerOffsetX(5);
            Near(V(3, 7, 4), t.localPosition); Near(V(4, 4, 3), t.localScale);
            Assert.True(t.localRotation == Quaternion.Euler(5, 10, 30));
            // The captured defaults come back, including the starting identity rotation.
            x.ResetToDefault();
            Near(V(1, 2, 3), t.localPosition); Near(V(2, 2, 2), t.localScale);
            Assert.True(t.localRotation == Quaternion.identity);
        }

        [Fact]
        public void AccelerationFromMotionDrivesOffsetsAndEvents()
        {
            Add<MnTime>();
            var rigid = Add<xRigidTransform>();
            Transform car = rigid.transform, body = Child(car);
            car.rotation = Quaternion.Euler(0, 90, 0);
            Add<xTransform>(body.gameObject);
            // The body's local position follows the smoothed local acceleration times (1, 1,
            // 0.01), its rotation the z part times 1, and the event z value the z part times 2.
            Add<AccelLocalPosition>(body.gameObject).valueMultiplier = V(1, 1, 0.01f);
            Add<AccelLocalEuler>(body.gameObject).valueMultiplier = V(0, 0, 1);
            var events = Add<OnAccelerationLocalSmooth>(body.gameObject);
            events.onFixedUpdate = true; events.valueMultiplier = V(1, 1, 2);
            float z = 0, x = 0, speed = 0;
            events.onValueZ.AddListener(v => z = v);
            GameObject noOffset = Add<xRigidTransform>().gameObject, noMotion = Add<xTransform>().gameObject;
            // Each component needs both an xRigidTransform and an xTransform; with either missing
            // it switches itself off.
            foreach (var lone in new[] { noOffset, noMotion })
                Assert.False(Add<AccelLocalEuler>(lone).enabled || Add<AccelLocalPosition>(lone).enabled);
            Assert.False(Add<OnAccelerationLocalSmooth>(noMotion).enabled);

            // A step at rest before the motion starts, so the first moves are measured from the
            // origin.
            Step();
            for (int i = 0; i < 4; i++)
            {
                car.position = V(x += speed += 0.01f, 0, 0);
                Step(2, 0.01f); // one fixed step of 0.02 s, Update steps of 0.01 s
            }
            // Velocity grows by 0.5 a step: 2 after four steps, acceleration 25 (local z: the car faces +x).
            Near(V(2, 0, 0), rigid.velocity); Near(V(0, 0, 2), rigid.velocityLocal); Near(V(0, 0, 25), rigid.accelerationLocal);
            // The acceleration is 25 on every one of the four fixed steps, and each step closes 4
            // × 0.02 = 8% of the gap, leaving 25 × 0.92⁴ unreached.
            float smooth = 25 * (1 - (float)System.Math.Pow(1 - 4 * 0.02, 4));
            Near(V(0, 0, smooth), rigid.accelerationLocalSmooth); Near(V(smooth, 0, 0), rigid.accelerationSmooth); Near(V(0, 0, smooth * 0.01f), body.localPosition);
            Assert.True(body.localRotation == Quaternion.Euler(0, 0, smooth));
            Assert.Equal(smooth * 2, z, 3);
            // While paused, a jump of the car to x = 100 leaves the velocity at 2.
            MnTime.SetPause(true); car.position = V(100, 0, 0); Step(2, 0.01f);
            Near(V(2, 0, 0), rigid.velocity);
        }

        [Fact]
        public void ClampsWorkOnEachOfTheirUpdateFlags()
        {
            var parent = new GameObject().transform;
            parent.eulerAngles = V(0, 20, 0);
            // The same three clamps run with each update flag set alone, and once with none.
            foreach (var flag in new[] { "onUpdate", "onLateUpdate", "onFixedUpdate", null })
            {
                Transform world = Child(parent), local = Child(parent), place = Child(parent);
                world.localEulerAngles = local.localEulerAngles = V(0, 30, 0);
                place.localPosition = V(200, -15, 0.5f);
                // min and max are set through reflection, so one loop serves all three clamp
                // types.
                foreach (Component c in new Component[] { Add<ClampEuler>(world.gameObject), Add<ClampLocalEuler>(local.gameObject), Add<ClampLocalPosition>(place.gameObject) })
                {
                    var type = c.GetType();
                    type.GetField("min").SetValue(c, V(-10, -10, -10)); type.GetField("max").SetValue(c, V(10, 10, 10));
                    if (flag != null) type.GetField(flag).SetValue(c, true);
                }
                Step();
                bool on = flag != null;
                // The parent's yaw of 20 makes the world yaw 50 before clamping; a flag brings it
                // to 10, while the local yaw goes from 30 to 10 and the position to (10, -10,
                // 0.5). With no flag nothing changes.
                Assert.True(world.rotation == Quaternion.Euler(0, on ? 10 : 50, 0), flag);
                Assert.True(local.localRotation == Quaternion.Euler(0, on ? 10 : 30, 0), flag);
                Near(on ? V(10, -10, 0.5f) : V(200, -15, 0.5f), place.localPosition);
            }
        }

        [Fact]
        public void FollowFreezeLookAtAndRotate()
        {
            Add<MnTime>(); Step(); // MnTime.deltaTime is set before the followers' first fixed step
            var target = new GameObject().transform;
            target.position = V(10, 0, 0); target.eulerAngles = V(0, 90, 0);
            var euler = Add<FollowEuler>(); var position = Add<FollowPosition>(); var both = Add<FollowTransform>();
            euler.target = position.target = both.target = target;
            // Each component is given a different update flag, so one Step exercises update, late
            // update and fixed update once each.
            euler.lerpSpeed = position.lerpSpeed = both.lerpSpeed = 10; // a fifth of the way each 0.02 s
            euler.onUpdate = position.onLateUpdate = both.onFixedUpdate = true;
            var freeze = Add<FreezePosition>(); var freezeEuler = Add<FreezeEuler>();
            // Axes x and z are held at the target's values and y is left free.
            freeze.freezeAxis = freezeEuler.freezeAxis = new[] { true, false, true };
            freeze.target = V(1, 2, 3); freezeEuler.target = V(10, 20, 30); freeze.onUpdate = freezeEuler.onFixedUpdate = true;
            freeze.transform.position = V(5, 5, 5); freezeEuler.transform.eulerAngles = V(40, 50, 60);
            var look = Add<LookAt>(); look.target = target;
            Add<Camera>(new GameObject { tag = "MainCamera" }).transform.position = V(0, 0, -5);
            var lookCam = Add<LookAtMainCam>();
            var self = Add<Rotate>();
            self.speed = V(0, 4500, 0); // 90 degrees a frame
            self.transform.eulerAngles = V(90, 0, 0);

            Step();
            // One 0.02 s step at lerp speed 10 covers a fifth: 90 × 0.2 = 18 degrees and 10 × 0.2
            // = 2 units.
            Assert.Equal(18, euler.transform.eulerAngles.y, 3);
            Near(V(2, 0, 0), position.transform.position); Near(V(2, 0, 0), both.transform.position);
            Assert.True(both.transform.rotation == Quaternion.Euler(0, 18, 0));
            // Snap jumps straight to the target, with no lerp.
            position.Snap();
            // Freezing x and z of (5, 5, 5) at (1, 2, 3) gives (1, 5, 3); the angles (40, 50, 60)
            // against (10, 20, 30) give (10, 50, 30).
            Near(target.position, position.transform.position); Near(V(1, 5, 3), freeze.transform.position);
            Assert.True(freezeEuler.transform.rotation == Quaternion.Euler(10, 50, 30));
            // From the origin, LookAt faces the target at +x, and LookAtMainCam faces toward the
            // camera at z = -5.
            Near(Vector3.right, look.transform.rotation * Vector3.forward); Near(-Vector3.forward, lookCam.transform.rotation * Vector3.forward);
            // The 90 degree turn is applied about the object's own y axis, after its existing x
            // tilt of 90.
            Assert.True(self.transform.rotation == Quaternion.Euler(90, 0, 0) * Quaternion.Euler(0, 90, 0));
        }

        [Fact]
        public void SpaceOriginBringsTheWorldBack()
        {
            var ship = Add<SpaceOrigin>();
            var planet = new GameObject().transform;
            // The planet's child sits one unit above the planet and must move with it.
            ship.distance = 10; planet.position = V(5, 0, 0); Child(planet).localPosition = Vector3.up;
            ship.transform.position = V(8, 0, 0);
            Step();
            // At 8, inside the distance of 10, nothing is moved.
            Near(V(8, 0, 0), ship.transform.position);
            ship.transform.position = V(11, 0, 0);
            Step();
            // Past the distance the whole world shifts by -11: the ship goes to the origin, the
            // planet from 5 to -6 and its child to (-6, 1, 0).
            Near(Vector3.zero, ship.transform.position); Near(V(-6, 0, 0), planet.position); Near(V(-6, 1, 0), planet.GetChild(0).position);
        }

        [Fact]
        public void SpawnKeepsOneCopy()
        {
            SpawnChild child = null; SpawnSibling sibling = null; Transform holder = null;
            // The objects are built inside Helper.Scene so they are in place together before the
            // spawns run.
            Helper.Scene(() =>
            {
                var prefab = new GameObject("Prefab");
                prefab.transform.position = V(3, 3, 3); prefab.transform.localScale = V(2, 2, 2);
                holder = new GameObject().transform;
                child = Add<SpawnChild>(); sibling = Add<SpawnSibling>(Child(holder).gameObject);
                child.transform.position = Vector3.right; sibling.transform.localPosition = Vector3.up;
                child.prefab = sibling.prefab = prefab;
            });
            // Spawn is reached by name through SendMessage.
            child.SendMessage("Spawn"); sibling.SendMessage("Spawn");
            Assert.Equal((1, 2), (child.transform.childCount, holder.childCount));
            // The copy under SpawnChild sits at the spawner's position with scale one, not at the
            // prefab's (3,3,3) and scale 2.
            Near(Vector3.right, child.transform.GetChild(0).position); Near(Vector3.one, child.transform.GetChild(0).localScale);
            // SpawnSibling puts its copy next to itself under holder, with its own local position
            // (0, 1, 0).
            Near(Vector3.up, holder.GetChild(1).localPosition);
        }

        [Fact]
        public void xRigidBodyGivesLocalVelocity()
        {
            var body = Add<Rigidbody>();
            body.transform.rotation = Quaternion.Euler(0, 90, 0); body.velocity = Vector3.right;
            var x = Add<xRigidBody>(body.gameObject);
            Step();
            Near(V(0, 0, 3.77f), x.localVelocity);
        }

        [Fact]
        public void InputWritesKeysAndVisionalizeFollows()
        {
            Add<MnTime>(); Step();
            var press = Add<InputPress>();
            press.key = "Gas"; press.valueTarget = 0.7f;
            // A press writes valueTarget to the key and a release writes 0.
            press.OnPointerDown(null);
            Assert.Equal(0.7f, MnInput.KeyGetValue("Gas"));
            press.OnPointerUp(null);
            Assert.Equal(0f, MnInput.KeyGetValue("Gas"));
            var smooth = Add<InputSmooth>();
            smooth.key = "Steer"; smooth.lerpSpeed = 10; smooth.SetValue(1);
            Step();
            // Lerp speed 10 over 0.02 s covers a fifth: 0 + (1 - 0) × 0.2 = 0.2.
            Assert.Equal(0.2f, MnInput.KeyGetValue("Steer"), 3);
            Step(20);
            // After twenty more frames the value sits exactly at 1 and the component has switched
            // itself off.
            Assert.Equal((1f, false), (MnInput.KeyGetValue("Steer"), smooth.enabled));

            MnInputTouch.KeySetValue("Axis", 0.5f); MnInputTouch.KeySetValue("Down", -0.5f); MnInputTouch.KeySetValue("Full", 1);
            var go = Add<RectTransform>().gameObject;
            Image image = Add<Image>(go); Slider slider = Add<Slider>(go);
            Visionalize.Visionalize[] all = { Add<VisionalizeFill>(go), Add<VisionalizeHeight>(go), Add<VisionalizeSlider>(go),
                Add<VisionalizeRotate>(), Add<VisionalizeScale>(), Add<VisionalizeTranslate>() };
            // Lerp speed 50 over 0.02 s covers the whole gap, so one step reaches every target.
            foreach (var a in all) { a.nameAxis = "Axis"; a.lerpSpeed = 50; }
            all[1].multiplier = 100; all[3].multiplier = 90; all[5].nameAxis = "Down"; all[5].isAbs = true;
            ((VisionalizeScale)all[4]).vectorMax = V(2, 2, 2);
            var stick = Add<VisionalizeJoystick>();
            stick.nameAxisX = stick.nameAxisY = "Full"; stick.multiplier = 2; stick.lerpSpeed = 25;
            Step();
            // The axis is 0.5: the fill and slider show 0.5 and the height 0.5 × 100 = 50.
            Near(V(0.5f, 0.5f, 50), V(image.fillAmount, slider.value, ((RectTransform)go.transform).sizeDelta.y));
            // 0.5 × 90 = 45 degrees about z.
            Assert.Equal(45, all[3].transform.localEulerAngles.z, 2);
            // The scale reaches 1 with vectorMax 2, and isAbs turns the Down value -0.5 into 0.5
            // on y.
            Near(Vector3.one, all[4].transform.localScale); Near(V(0, 0.5f, 0), all[5].transform.localPosition);
            // Both stick axes are 1 with multiplier 2, yet after one step at lerp speed 25 the
            // stick sits on the diagonal at length 1.
            Near(V(0.7071f, 0.7071f, 0), stick.transform.localPosition);

            var drag = Add<OnPointerDrag>();
            float dx = 1, dy = 1;
            drag.multiplierX = 2;
            drag.onDeltaX.AddListener(d => dx = d); drag.onDeltaY.AddListener(d => dy = d);
            drag.OnPointerDown(new PointerEventData { position = new Vector2(10, 10) });
            // A pointer down only records the start and reports zero deltas.
            Assert.Equal((0f, 0f), (dx, dy));
            drag.OnDrag(new PointerEventData { position = new Vector2(13, 8) });
            // Deltas are start minus current: x (10 - 13) × 2 = -6, y 10 - 8 = 2.
            Assert.Equal((-6f, 2f), (dx, dy));
        }

        [Fact]
        public void UiHelpersDriveTheirComponents()
        {
            var button = Add<Button>();
            var go = button.gameObject;
            Image image = Add<Image>(go); Slider slider = Add<Slider>(go); AudioSource audio = Add<AudioSource>(go);
            int clicks = 0;
            button.onClick.AddListener(() => clicks++);
            Add<xButton>(go).OnClick();
            var xi = Add<xImage>(go); var xs = Add<xSlider>(go); var xa = Add<xAudioSource>(go);
            // The fill is the input times fillMultiplier: 0.25 × 2 = 0.5.
            xi.fillMultiplier = 2; xi.Fill(0.25f);
            // AddValue builds on the slider's current value: 0 + 0.3 + 0.3 = 0.6.
            xs.AddValue(0.3f); xs.AddValue(0.3f);
            // Pitch maps its input onto pitchMin..pitchMax without clamping: 0.5 + 2 × (1.5 - 0.5)
            // = 2.5.
            xa.pitchMin = 0.5f; xa.pitchMax = 1.5f; xa.Volume(0.25f); xa.Pitch(2);
            Assert.Equal((1, 0.5f, 0.25f, 2.5f), (clicks, image.fillAmount, audio.volume, audio.pitch));
            Assert.Equal(0.6f, slider.value, 4);
        }

        [Fact]
        public void PagesArraysAndRandomObjects()
        {
            var page = Add<RefPage>();
            page.page = Objects(3); page.buttonPrev = new GameObject(); page.buttonNext = new GameObject();
            page.page[1].SetActive(false); page.page[2].SetActive(false); page.buttonPrev.SetActive(false);
            // The string lists the three pages, then the previous and next buttons.
            string Pages(int add) { page.AddPage(add); return Active(page.page.Append(page.buttonPrev).Append(page.buttonNext).ToArray()); }
            // From page 0, one page on shows page 1 and both buttons; another reaches the last
            // page and hides next; -2 returns to page 0 and hides previous.
            Assert.Equal("01011", Pages(1));
            Assert.Equal("00110", Pages(1));
            Assert.Equal("10001", Pages(-2));

            var array = Add<RefGameObjectArray>();
            array.refGameObject = Objects(3); array.valueMax = 10; array.valueCurrent = 6;
            Step();
            // 6 of 10 across three objects lands in the second slot.
            Assert.Equal("010", Active(array.refGameObject));
            // 16 lies past valueMax and -5.5 below zero; the last and first objects are shown.
            array.AddValue(10);
            Assert.Equal("001", Active(array.refGameObject));
            array.SetValue(-5.5f);
            Assert.Equal("100", Active(array.refGameObject));

            var random = Add<RandomGameObject>();
            random.array = Objects(4);
            // The loop's increment calls RandomEnable after each assert, so the first check sees
            // all four active and every later one exactly one.
            for (int i = 0; i < 10; i++, random.RandomEnable()) Assert.Equal(i > 0 ? 1 : 4, random.array.Count(o => o.activeSelf));
        }

        [Fact]
        public void RandomAudioClipPlaysWhileEnabledWithoutCutting()
        {
            var audio = Add<AudioSource>();
            var random = Add<RandomAudioClip>(audio.gameObject);
            // 300 samples at 100 Hz make each clip last 3 s.
            random.audioClip = new[] { AudioClip.Create("A", 300, 1, 100, false), AudioClip.Create("B", 300, 1, 100, false) };
            Step();
            Assert.True(audio.isPlaying); // at once; each clip lasts 3 s, tries come every 2 s
            Step(170);
            Assert.False(audio.isPlaying); // the try at 2 s left the clip running to its end
            Step(30);
            Assert.True(audio.isPlaying); // the try at 4 s
            // Once disabled no new tries start, and by 8.22 s the clip begun at 4 s has ended.
            random.enabled = false;
            Step(210);
            Assert.False(audio.isPlaying);
        }

        [Fact]
        public void GroupsSwitchObjectsAndTweens()
        {
            GameObject group = null; GameObject[] objects = null;
            TweenMotor[] motors = null; // on objects of their own, which the group does not switch off
            var values = new float[3];
            Helper.Scene(() =>
            {
                objects = Objects(3);
                motors = new[] { Add<TweenMotor>(), Add<TweenMotor>(), Add<TweenMotor>() };
                for (int i = 0; i < 3; i++)
                {
                    int k = i;
                    motors[i].duration = 0.1f; motors[i].onValue.AddListener(v => values[k] = v); motors[i].SetNormalTime(i > 0);
                }
                var refObjects = Add<RefGameObject>();
                var refTweens = Add<RefTweenMotor>(group = refObjects.gameObject);
                // While the group is active, True objects are on and Inverse and False objects are
                // off; the motors are played the same way.
                refObjects.True = new[] { objects[0] }; refObjects.Inverse = new[] { objects[1] }; refObjects.False = new[] { objects[2] };
                refTweens.True = new[] { motors[0].gameObject }; refTweens.Inverse = new[] { motors[1].gameObject };
                refTweens.False = new[] { motors[2].gameObject };
            });
            // Six 0.02 s steps outlast the 0.1 s duration, so every motor reaches its end.
            Step(6);
            Assert.Equal("100", Active(objects));
            Assert.Equal(new[] { 1f, 0f, 0f }, values);
            // False entries are switched off on enable but left alone on disable, so objects[2]
            // and motors[2], turned on by hand, stay at 1.
            objects[2].SetActive(true); motors[2].SetNormalTime(true);
            group.SetActive(false);
            Step(6);
            Assert.Equal("011", Active(objects));
            Assert.Equal(new[] { 0f, 1f, 1f }, values);
        }

        [Fact]
        public void TweenMotorRunsOverItsDuration()
        {
            var motor = Add<TweenMotor>();
            float value = -1; int calls = 0;
            motor.duration = 0.5f; motor.onValue.AddListener(v => { value = v; calls++; });
            motor.Play(true); Step(10);
            // Ten steps of 0.02 s are 0.2 s of 0.5 s, a value of 0.4.
            Assert.Equal(0.4f, value, 3);
            Step(16);
            int done = calls;
            // By 0.52 s the motor has finished and makes no more calls, so the count stays at
            // done.
            Step(4);
            Assert.Equal((1f, done), (value, calls));
            motor.Play(false); Step(5);
            // Five steps back take 0.1 s off the end: 1 - 0.1 / 0.5 = 0.8.
            Assert.Equal(0.8f, value, 3);
            motor.SetNormalTime(true); Step(3);
            // The count rises by six over the five reverse frames and the jump, and the value ends
            // at 1 instead of continuing down.
            Assert.Equal((1f, done + 6), (value, calls));
        }

        [Fact]
        public void BuilderDataBuildsEveryPartOnceAfterInit()
        {
            BuilderData data = null; Part[] parts = null;
            Helper.Scene(() =>
            {
                data = Add<BuilderData>();
                data.keyPart.pairs = new[] { new xDictionary.StringByte.Pair { key = "Wheel", value = 3 } };
                Transform a = Child(data.transform), hidden = Child(data.transform);
                hidden.gameObject.SetActive(false);
                // The parts sit on a child, a grandchild and an inactive child, so the build must
                // reach nested and inactive objects.
                parts = new[] { Add<Part>(a.gameObject), Add<Part>(Child(a).gameObject), Add<Part>(hidden.gameObject) };
            });
            Step(2);
            Assert.All(parts, p => Assert.Equal((1, (byte)3), (p.builds, p.key)));
            // A second build pass leaves the count at one.
            data.TryBuildBase();
            Assert.All(parts, p => Assert.Equal(1, p.builds));
        }

        [Fact]
        public void ColoursProfilesAndPlatformIds()
        {
            var bytes = new ColorByte(new Color(1, 0.5f, 0));
            // Channels are truncated, not rounded: 0.5 × 255 = 127.5 becomes 127.
            Assert.Equal((255, 127, 0, 255), (bytes.r, bytes.g, bytes.b, bytes.a));
            Assert.Equal(127 / 255f, new ColorByte(0, 127, 0, 255).ToColor().g, 4);
            var hue = new ColorHue(new Color(0, 0, 1, 0.5f));
            // Pure blue gives hue 2/3 with full saturation and value; hue 1/3 at value 0.5 gives
            // (0, 0.5, 0). Alpha passes through both ways.
            var green = new ColorHue(1 / 3f, 1, 0.5f, 0.5f).ToRGBA();
            Near(V(2 / 3f, 1, 1), V(hue.h, hue.s, hue.v)); Near(V(0, 0.5f, 0), V(green.r, green.g, green.b));
            Assert.Equal((0.5f, 0.5f), (hue.a, green.a));

            var social = new ProfileSocial();
            int refreshes = 0; string name = null; Texture2D texture = null, tex = new Texture2D(2, 2);
            social.onName = n => name = n; social.onTexture = t => texture = t; social.onRefresh = () => refreshes++;
            // An empty name and a null texture are ignored, so only "Ann" and tex raise refreshes,
            // two in all.
            social.Name = "Ann"; social.Name = ""; social.Texture = null; social.Texture = tex;
            Assert.Equal(("Ann", "Ann", tex, 2), (social.Name, name, texture, refreshes));

            Add<MnIdPlatform>().info = new[] { new InfoIdPlatform { key = "Ad", idAndroid = "droid", idIOS = "ios" } };
            // Before the platform is switched, the Android id is returned.
            Assert.Equal("droid", MnIdPlatform.GetIdPlatform("Ad"));
            Application.platform = RuntimePlatform.IPhonePlayer;
            Assert.Equal("ios", MnIdPlatform.GetIdPlatform("Ad"));
        }
    }
}
