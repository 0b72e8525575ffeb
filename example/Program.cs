// The example program: it does the engine's part for the library's scenes (builds their objects as a scene would wire
// them, steps frames), acts on a few components as a player would, and the log shows what the managers did.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using xLib;
using xLib.Info;
using xLib.Save;
using xLib.Tool;
using xLib.Tool.Button;
using xLib.Tool.EventEngine;

static class Program
{
    /// <summary>
    /// BuildMenu fills these when the Menu scene is built, and Main reads them afterwards.
    /// </summary>
    static Text textCash, textWaiting;
    static LoadLevel loadLevel;

    static void Main()
    {
        // The builders are registered before LoadScene, so loading Menu can build its objects
        // through BuildMenu.
        EngineHost.AddScene("Menu", BuildMenu);
        EngineHost.AddScene("Level", () => Debug.Log("Building the scene Level"));
        SceneManager.LoadScene("Menu");
        // Frames are stepped before any text is read, so components that fill the texts during
        // their first frames have run.
        EngineHost.Step(3);
        loadLevel.GetComponent<AnalyticsHelper>().LogScreen("Menu");
        Debug.Log("Localized text: " + textWaiting.text + "; cash text: " + textCash.text);

        // Goes through the SvPlayer.Cash setter, which raises onCash, so the cash text is read
        // again right after.
        MnSave.ins.player.Cash += 25;
        Debug.Log("Cash text after a reward: " + textCash.text);

        var reset = textCash.gameObject.AddComponent<ButtonReset>();
        reset.TryReset();
        var popup = MnPopup.ins;
        Debug.Log("Popup: " + popup.window.activeSelf + " " + popup.textHeaderWindow.text + ": " + popup.textInfoWindow.text);
        popup.CloseWindow();

        Match.Play();
        Adverts.Play();

        // Subscribed before Load, so the log line appears when MnLoader reports that Level has
        // finished loading.
        MnLoader.onLevelLoadFinishLate += () => Debug.Log("Loaded: " + SceneManager.GetActiveScene().name);
        loadLevel.Load("Level");
        EngineHost.Step(3);
        // Unity's object equality reports a destroyed component as null, so this shows whether the
        // Menu canvas went away while the managers marked DontDestroyOnLoad stayed.
        Debug.Log("Managers kept: " + (MnSave.ins != null) + "; menu text gone: " + (textCash == null));
        Application.Quit();
    }

    static void BuildMenu()
    {
        // Every manager sits on its own child of this object, which carries DontDestroyOnLoad.
        var managers = new GameObject("Managers");
        managers.AddComponent<DontDestroyOnLoad>();
        Add<MnTime>(managers);
        var ids = Add<MnIdPlatform>(managers);
        // A single platform id entry under the key Example; ids is passed on to Adverts.Build at
        // the end.
        ids.info = new[] { new InfoIdPlatform { key = "Example", idAndroid = "example-android", idIOS = "example-ios" } };
        Add<MnSystemInfo>(managers);
        Add<MnLocalize>(managers);
        // The atlas gets one sprite made from a blank 64 by 64 texture, and the name is set on the
        // sprite itself.
        var photo = Sprite.Create(new Texture2D(64, 64), new Rect(0, 0, 64, 64), new Vector2(0.5f, 0.5f));
        photo.name = "DefaultPhoto-1";
        Add<MnAtlas>(managers).sprite = new[] { photo };
        Add<MnSave>(managers);
        Add<MnLoader>(managers);
        Add<MnAnalytics>(managers);
        var popup = Add<MnPopup>(managers);
        popup.window = new GameObject("Window");
        popup.window.transform.SetParent(popup.transform);
        // The popup window starts hidden, and Main logs activeSelf after the reset to see whether
        // it opened.
        popup.window.SetActive(false);
        popup.textHeaderWindow = Add<Text>(popup.window);
        popup.textInfoWindow = Add<Text>(popup.window);

        var canvas = new GameObject("Canvas");
        textWaiting = Add<Text>(canvas);
        textWaiting.gameObject.AddComponent<LocalizeText>().key = "Waiting";
        textCash = Add<Text>(canvas);
        // Every cash string that OnPlayerCash raises is written straight into the cash text.
        textCash.gameObject.AddComponent<OnPlayerCash>().eventString.AddListener(value => textCash.text = value);
        loadLevel = canvas.AddComponent<LoadLevel>();
        canvas.AddComponent<AnalyticsHelper>();
        Match.Build();
        Adverts.Build(ids);
    }

    /// <summary>
    /// Puts each component on a new child object named after the component's type, so
    /// Add&lt;MnTime&gt;(managers) creates a child named MnTime under Managers and returns its
    /// MnTime.
    /// </summary>
    static T Add<T>(GameObject parent) where T : Component
    {
        var child = new GameObject(typeof(T).Name);
        child.transform.SetParent(parent.transform);
        return child.AddComponent<T>();
    }
}
