// The host's part of the engine, which Unity does from its scene files: builds the four scenes in
// code with the game's components and their public fields set, runs frames with the collision
// step, and turns typed commands into button presses, taps and toggles. Art is blank named sprites.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Host
{
    /// <summary>Where the game parks what is off screen.</summary>
    public const float Off = 10000;
    /// <summary>
    /// Names of the objects that Program.Show reports as on screen when they are active and their x
    /// is below Screen.width; loadingPanel built at x 10000 is left out, while setImage_bg built at
    /// x 0 is listed.
    /// </summary>
    public static readonly string[] Panels = { "loadingPanel", "progressPanel", "set_image", "hint", "gameOver_bg", "setImage_bg", "messageImage_bg", "jiansukuangAni1", "jiansukuangAni2", "wudikuangAni1", "wudikuangAni2" };

    /// <summary>Registers the scenes in build order, then loads and starts the one named.</summary>
    public static void Load(string scene)
    {
        // Screen.width 720 is the limit Show uses for on screen. The lanes below sit at y 1480,
        // which is the height set here.
        Screen.SetResolution(720, 1480, true);
        // Registration order is build order, so LoadSceneAsync indexes 0 to 3 mean StartGameScene,
        // GameScene, SetScene and PaiHangBangScene. AddScene drops an earlier entry of the same
        // name, so calling Load again does not duplicate scenes.
        Engine.AddScene("StartGameScene", StartScene);
        Engine.AddScene("GameScene", GameScene);
        Engine.AddScene("SetScene", SetScene);
        Engine.AddScene("PaiHangBangScene", () => Add<PaiHangBangScene>("PaiHangBangScene"));
        // This only marks the scene as pending. The first frame builds its objects at its end, and
        // the second runs their Awake, Start and Update, so the first Show already sees what Start
        // did.
        SceneManager.LoadScene(scene);
        Frame();
        Frame();
    }

    /// <summary>One frame, then OnCollisionEnter2D to each bottle that has reached the Finish object.</summary>
    public static void Frame()
    {
        Engine.Frame();
        // Looked up again each frame because a scene load replaces every object. Outside GameScene
        // it is null, and no collision is sent.
        GameObject finish = GameObject.Find("Finish");
        // Only active objects count, so the bottle prefab under the inactive prefabs object never
        // collides.
        foreach (OnCollision bottle in Object.FindObjectsOfType<OnCollision>())
        {
            // With Finish at y 0, a bottle at y 0 or -3 is sent the message and one at y 5 is not.
            // A bottle that stays at or below Finish gets the message again every frame.
            if (finish != null && bottle.transform.position.y <= finish.transform.position.y)
            {
                bottle.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(finish.transform));
            }
        }
    }

    /// <summary>Carries out one typed command and runs its frames; an unknown one is answered and changes nothing.</summary>
    public static string Command(string line)
    {
        // Extra spaces are dropped. An empty line leaves no words, so FirstOrDefault is null and
        // falls to the unknown-command answer.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Remembered so that a scene change caused by this command can be noticed after its
        // frames.
        string scene = SceneManager.GetActiveScene().name;
        // Every command runs one frame, except frames N, which overwrites this.
        int count = 1;
        switch (words.FirstOrDefault())
        {
            // The class is looked up in the game's assembly and the method by its public name. A
            // word with no dot, or with two dots, leaves method null and is refused.
            case "click" when words.Length > 1:
                string[] names = words[1].Split('.');
                Type type = typeof(Score).Assembly.GetType(names[0]);
                MethodInfo method = names.Length == 2 ? type?.GetMethod(names[1]) : null;
                if (method == null)
                {
                    return "unknown button: " + words[1];
                }
                // Only an active object's script is found, so a script whose object is switched
                // off reads as absent.
                Object target = Object.FindObjectOfType(type);
                if (target == null)
                {
                    return "no " + names[0] + " in " + scene;
                }
                int number = 0;
                // A one-parameter method is given an int from the third word: click X.Y 3 passes
                // 3, while a missing or non-number third word is answered and nothing runs.
                bool takesNumber = method.GetParameters().Length == 1;
                if (takesNumber && (words.Length < 3 || !int.TryParse(words[2], out number)))
                {
                    return words[1] + " takes a number";
                }
                method.Invoke(target, takesNumber ? new object[] { number } : null);
                break;
            case "tap":
                // The bottle with the smallest y, the one nearest Finish, is tapped.
                OnCollision bottle = Object.FindObjectsOfType<OnCollision>().OrderBy(b => b.transform.position.y).FirstOrDefault();
                if (bottle == null)
                {
                    return "no bottle to tap";
                }
                bottle.gameObject.SendMessage("OnMouseDown");
                break;
            case "toggle":
                // Each scene built here has at most one Toggle: the settings toggle of GameScene
                // or SetScene. StartGameScene has none.
                Toggle toggle = Object.FindObjectsOfType<Toggle>().FirstOrDefault();
                if (toggle == null)
                {
                    return "no toggle here";
                }
                // Only the value flips. Any response comes from scripts that read it during the
                // frames run below.
                toggle.isOn = !toggle.isOn;
                break;
            // A failed parse does not match this case, so frames with no number or a non-number is
            // answered as unknown. frames 0 or a negative number runs no frame in the loop.
            case "frames" when words.Length > 1 && int.TryParse(words[1], out count):
                break;
            default:
                return "unknown command: " + line;
        }
        for (int i = 0; i < count; i++)
        {
            Frame();
        }
        // A scene that loaded at the end of the last frame starts in one more, as Unity shows it.
        if (SceneManager.GetActiveScene().name != scene)
        {
            Frame();
        }
        // Null tells Program there is nothing to print beyond the state.
        return null;
    }

    /// <summary>
    /// The object is created at the root and then moved under parent when one is given. Positions
    /// are absolute and do not follow the parent, so loadingSlider stays at x 0 under loadingPanel
    /// at x 10000.
    /// </summary>
    static GameObject Obj(string name, float x = 0, float y = 0, Transform parent = null)
    {
        GameObject obj = new GameObject(name);
        obj.transform.position = new Vector3(x, y, 0);
        obj.transform.parent = parent;
        return obj;
    }

    /// <summary>
    /// Returns the one component it adds, so callers can set the component's fields straight away.
    /// </summary>
    static T Add<T>(string name, float x = 0, float y = 0, Transform parent = null) where T : Component, new()
    {
        return Obj(name, x, y, parent).AddComponent<T>();
    }

    static Image Picture(string name, Transform parent)
    {
        Image image = Add<Image>(name, parent: parent);
        // A sprite prints by its name, which is how Show tells pictures apart.
        image.sprite = new Sprite { name = name };
        return image;
    }

    /// <summary>The sound objects that SetMusic looks up by name, the sound button and SetMusic.</summary>
    static void Sounds()
    {
        // Show lists whichever of these five sources are playing.
        foreach (string name in new[] { "audio_bgm", "button_audio", "video_click", "video_collision", "video_gameOver" })
        {
            Add<AudioSource>(name);
        }
        Add<Image>("Button_viode");
        SetMusic music = Add<SetMusic>("SetMusic");
        music.video_open = new Sprite { name = "video_open" };
        music.video_off = new Sprite { name = "video_off" };
    }

    static void StartScene()
    {
        Sounds();
        Add<StartGameScene>("StartGameScene");
        Loading loading = Add<Loading>("Loading");
        // Parked at Off, so it is off screen until a script moves it.
        loading.loadingPanel = Add<Image>("loadingPanel", Off).gameObject;
        loading.slider = Add<Slider>("loadingSlider", parent: loading.loadingPanel.transform);
        loading.text_t = Add<Text>("loadingText", parent: loading.loadingPanel.transform);
        loading.image_bg1 = new Sprite { name = "loading_bg1" };
        loading.image_bg2 = new Sprite { name = "loading_bg2" };
        LoadingScene progress = Add<LoadingScene>("LoadingScene");
        progress.progressPanel = Obj("progressPanel", Off);
        // Inactive, so Find, FindObjectsOfType and frame calls all skip it and its children until
        // a script activates it.
        progress.progressPanel.SetActive(false);
        progress.progressSlider = Add<Slider>("progressSlider", parent: progress.progressPanel.transform);
        progress.progressText = Add<Text>("progressText", parent: progress.progressPanel.transform);
        Camera camera = Add<Camera>("Main Camera");
        camera.orthographicSize = 667;
        camera.gameObject.AddComponent<ScreenDisplay>();
        Add<UIDepth>("Canvas").order = 2;
        UIDepth effects = Add<UIDepth>("Effects");
        effects.isUI = false;
        effects.order = 3;
        Add<Renderer>("glow", parent: effects.transform);
        Add<Renderer>("spark", parent: effects.transform);
    }

    static void GameScene()
    {
        Sounds();
        Add<GameScene>("GameScene");
        Add<JsonMiddle>("JsonMiddle");
        Obj("particle_wupin_parent");
        // Finish is at x 360, midway across the 720 width, and at y 0, the line Frame tests
        // bottles against.
        Obj("Finish", 360, 0).tag = "Finish";
        // Prefabs wait under an inactive object, out of play, until Instantiate copies them in.
        Transform prefabs = Obj("prefabs").transform;
        prefabs.gameObject.SetActive(false);
        // The effects are siblings under prefabs, not children of the bottle. A copy of the bottle
        // shares these field references instead of getting its own effects.
        OnCollision bottle = Add<Image>("wupin", parent: prefabs).gameObject.AddComponent<OnCollision>();
        bottle.xiaochuAni = Effect("effect_xiaochu", prefabs);
        bottle.wudiAni = Effect("effect_wudi", prefabs);
        bottle.jiaxieAni = Effect("effect_jiaxie", prefabs);
        bottle.jiansuAni = Effect("effect_jiansu", prefabs);
        ToolsPrefabs tools = Add<ToolsPrefabs>("ToolsPrefabs");
        tools.prefabs_wupin = bottle.gameObject;
        // Lanes are 180 apart at x 90, 270, 450 and 630, so Show's (int)(x / 180) + 1 numbers them
        // 1 to 4.
        tools.prefabs_wupin_parent = Obj("lane1", 90, 1480).transform;
        tools.prefabs_wupin_parent1 = Obj("lane2", 270, 1480).transform;
        tools.prefabs_wupin_parent2 = Obj("lane3", 450, 1480).transform;
        tools.prefabs_wupin_parent3 = Obj("lane4", 630, 1480).transform;
        foreach (string name in new[] { "bottle1", "bottle2", "bottle3", "bottle4", "bottle5", "bottle6", "bottle7", "wudi", "huifu", "jiansu" })
        {
            // ALLTools keeps this order, so index 0 is bottle1 and index 9 is jiansu.
            tools.ALLTools.Add(Picture(name, prefabs).transform);
        }

        Score score = Add<Score>("Score");
        score.scoreText = Add<Text>("scoreText");
        score.liveText = Add<Text>("liveText");
        score.hudunText = Add<Text>("hudunText");
        score.MaxText = Add<Text>("MaxText");
        // Starts off screen, beyond Off.
        score.gameOver_bg = Add<Image>("gameOver_bg", 11000);
        score.score_number = Add<Text>("score_number", parent: score.gameOver_bg.transform);
        score.reward_number = Add<Text>("reward_number", parent: score.gameOver_bg.transform);
        score.image1 = Add<Image>("heart1");
        score.image2 = Add<Image>("heart2");
        score.image3 = Add<Image>("heart3");
        // Index 0 holds the empty heart and index 1 the full heart.
        score.ALLxin_xin.Add(Picture("heart_empty", prefabs).transform);
        score.ALLxin_xin.Add(Picture("heart_full", prefabs).transform);

        GameScene_set set = Add<GameScene_set>("GameScene_set");
        set.setImage = Add<Image>("set_image", Off);
        set.toggle = Add<Toggle>("toggle", parent: set.setImage.transform);
        Hint hint = Add<Hint>("Hint");
        hint.hint = Add<Image>("hint", Off);
        // Hint and GameScene_set share the same settings image.
        hint.set_image = set.setImage;
        Partical partical = Add<Partical>("Partical");
        // Every public ParticleSystem field of Partical is filled, each with its own system named
        // after the field and parked at Off.
        foreach (FieldInfo field in typeof(Partical).GetFields().Where(f => f.FieldType == typeof(ParticleSystem)))
        {
            field.SetValue(partical, Add<ParticleSystem>(field.Name, Off));
        }
        Add<GameOver>("GameOver");
        TGSDKCallBack sdk = Add<TGSDKCallBack>("TGSDKCallBack");
        // The notice prefab sits under the inactive prefabs object, and copies of it go under
        // tishi_parent.
        sdk.prefabs_tishi = Add<Image>("tishi", parent: prefabs).gameObject;
        sdk.prefabs_tishi.AddComponent<SDKLoadingFail>();
        sdk.imageParents = Obj("tishi_parent").transform;
        Add<Btn_call>("Btn_call");
    }

    /// <summary>An effect prefab: one particle system of a second's life and ParticleClick.</summary>
    static Transform Effect(string name, Transform prefabs)
    {
        ParticleSystem effect = Add<ParticleSystem>(name, parent: prefabs);
        // One second, rather than the default of five.
        effect.startLifetime = 1;
        effect.gameObject.AddComponent<ParticleClick>();
        return effect.transform;
    }

    static void SetScene()
    {
        Sounds();
        SettingScene setting = Add<SettingScene>("SettingScene");
        // At x 0, so this panel is on screen from the start, while the message panel waits at Off.
        setting.setImage_bg = Add<Image>("setImage_bg");
        setting.toggle = Add<Toggle>("toggle", parent: setting.setImage_bg.transform);
        setting.messageImage_bg = Add<Image>("messageImage_bg", Off);
    }
}
