// The host's part of the scene files: the scenes Intro, lvl and Benchmark03 built in code, with the
// objects, components, tags, field values and prefabs that the scripts look for.
using GameScripts;
using TMPro.Examples;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// The object registers itself with Host when constructed; position is set before the parent,
    /// and SetParent keeps world positions, so x and y are world coordinates even for a child.
    /// </summary>
    static GameObject Make(string name, string tag = "Untagged", float x = 0, float y = 0, GameObject parent = null)
    {
        var o = new GameObject(name) { tag = tag };
        o.transform.position = new Vector3(x, y);
        o.transform.SetParent(parent?.transform);
        return o;
    }

    /// <summary>
    /// Makes one new object per component, named as given, so each script can be found by that
    /// name.
    /// </summary>
    static T Add<T>(string name, GameObject parent = null) where T : Component, new() => Make(name, parent: parent).AddComponent<T>();

    static GameObject Animated<T>(string name) where T : Component, new()
    {
        GameObject o = Make(name);
        // While a scene builds, Wake returns early, so Awake for these components waits until the
        // whole builder has run.
        o.AddComponent<Animator>();
        o.AddComponent<T>();
        return o;
    }

    static Text Label(string name, string text, GameObject parent = null)
    {
        Text t = Add<Text>(name, parent);
        t.text = text;
        return t;
    }

    static TextMesh WorldLabel(string name, string text, float x = 0, float y = 0, GameObject parent = null)
    {
        TextMesh t = Make(name, x: x, y: y, parent: parent).AddComponent<TextMesh>();
        t.text = text;
        return t;
    }

    /// <summary>
    /// Reaches only non-public instance fields declared on the component's own class; a wrong name
    /// makes GetField return null and SetValue throw.
    /// </summary>
    static void SetSerialized(object component, string field, object value) =>
        component.GetType().GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(component, value);

    /// <summary>
    /// The MainCamera tag is how Camera.main finds it; with orthographicSize 5 on the 720 × 1280
    /// screen the view spans y −5..5 and x ±2.81, so pixel (360, 640) maps to (0, 0).
    /// </summary>
    static void MainCamera() => Make("Main Camera", "MainCamera", 0, 0).AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);

    public static void Intro()
    {
        MainCamera();
        // The sprites are named because Show prints an Image's sprite name.
        Sprite on = new Sprite { name = "musicOn" }, off = new Sprite { name = "musicOff" };
        Image music = Add<Image>("MusicButton");
        music.sprite = on;
        StartGameController start = Add<StartGameController>("StartGameController");
        start.musicImage = new[] { on, off };
        start.musicBtn = music.gameObject.AddComponent<Button>();
        start.highScore = Label("HighScore", "0");
        GameObject kept = Make("ForeverRunning");
        kept.AddComponent<ForeverRunning>();
        kept.AddComponent<AdsManager>();
        kept.AddComponent<PlayServiceHandler>();
        Animated<MainLogoHide>("MainLogo");
        Animated<HideAnimation>("HideAnimation");
        Animated<HideAnimation2>("HideAnimation2");
    }

    public static void Level()
    {
        MainCamera();
        // AudioSource.isPlaying lasts a clip's length in real time: hit stays playing for 0.3 s,
        // which is 18 frames, and buttonPop for 0.2 s, which is 12 frames.
        AudioClip hit = new AudioClip { name = "hit", length = 0.3f }, pop = new AudioClip { name = "buttonPop", length = 0.2f };

        GameObject panel = Make("GameOverPanel");
        GameObject continueButton = Make("Continue", parent: panel);
        continueButton.AddComponent<Image>();
        EndTimer timer = Add<EndTimer>("EndTimer", panel);
        timer.gameObject.AddComponent<Image>();
        timer.gameoverPanel = panel;
        // EndTimer holds these as non-public fields, so they are set by reflection instead of by
        // assignment.
        SetSerialized(timer, "currentAmount", 100f);
        SetSerialized(timer, "speed", 10f);
        GameObject paused = Make("PausedPanel");

        GameObject g = Make("GameController");
        for (int i = 0; i < 3; i++)
            g.AddComponent<AudioSource>().clip = hit;
        GameController game = g.AddComponent<GameController>();
        game.adBtn = continueButton.AddComponent<Button>();
        game.score = Label("Score", "0");
        game.endScore = Label("EndScore", "0", panel);
        game.bestScore = Label("BestScore", "0", panel);
        game.pausedPanel = paused;

        GameObject ball = Make("Ball", "Ball", 0, -3.9f);
        ball.AddComponent<Rigidbody2D>();
        // It has the same name and tag as the scene ball, but as a prefab it is never live, so
        // Find("Ball") and tag searches reach only the scene ball; its clones are live.
        GameObject otherBall = Host.Prefab(Make("Ball", "Ball"));
        otherBall.AddComponent<Rigidbody2D>();
        otherBall.AddComponent<SpriteRenderer>();
        otherBall.AddComponent<otherBallScript>();
        BallController controller = ball.AddComponent<BallController>();
        // One SpriteRenderer serves both fields.
        controller.changeImage = controller.changeImage2 = ball.AddComponent<SpriteRenderer>();
        // Aim hangs under the ball and AimPreview under Aim, so moving the ball moves both.
        controller.projectilePreview = Make("AimPreview", parent: Make("Aim", x: 0, y: -3.9f, parent: ball)).transform;
        // BallCount sits at y −4.6, below the ground at −4.3 and the ball at −3.9.
        controller.ballCountGameobject = WorldLabel("BallCount", "x1", 0, -4.6f).gameObject;
        controller.ballCountText = WorldLabel("BallCountText", "x1").gameObject;
        controller.otherBall = otherBall;

        Make("Ground", "Ground", 0, -4.3f).AddComponent<BottomBallScript>();
        Add<LeftWallScript>("LeftWall");
        Add<RightWallScript>("RightWall");
        Add<LeftWallTopScript>("LeftWallTop");
        Animated<TopWallScript>("TopWall");

        GameObject boxParticles = Host.Prefab(Make("BoxParticles"));
        boxParticles.AddComponent<ParticleSystem>();
        boxParticles.AddComponent<BoxParticlesRemover>();
        GameObject greenParticles = Host.Prefab(Make("GreenParticles"));
        greenParticles.AddComponent<ParticleSystem>();
        greenParticles.AddComponent<GreenParticlesRemover>();
        GameObject greenBall = Host.Prefab(Make("BallNew", "BallNew"));
        greenBall.AddComponent<Rigidbody2D>();
        greenBall.AddComponent<SpriteRenderer>().color = new Color(0, 1, 0);
        greenBall.AddComponent<NewBallSpawnedScript>();
        // greenParticles and greenBall point outside the picker's tree, so every clone of the
        // picker keeps pointing at these two prefabs.
        AddBallOuterColliderScript picker = Host.Prefab(Make("Picker")).AddComponent<AddBallOuterColliderScript>();
        picker.greenParticles = greenParticles;
        picker.greenBall = greenBall;
        BoxGenerator generator = Add<BoxGenerator>("BoxGenerator");
        generator.mainBox = Box(-10, boxParticles);
        generator.mainBox2 = Box(10, boxParticles);
        generator.ballpicker = picker.gameObject;
        generator.rowContainer = Host.Prefab(Make("boxcontainer", "boxcontainer")).transform;

        FastPlay fast = Add<FastPlay>("FastPlay");
        fast.forwardImage = fast.gameObject.AddComponent<Image>();
        fast.speedTxt = fast.gameObject.AddComponent<Text>();

        GameObject like = Animated<LikeButtonScript>("LikeButton"), reload = Animated<ReloadButtonScript>("ReloadButton"), leader = Animated<LeaderButtonScript>("LeaderButton");
        BoxCollisionChecker checker = Make("BoxCollisionChecker", x: 0, y: -3.5f).AddComponent<BoxCollisionChecker>();
        checker.gameObject.AddComponent<AudioSource>().clip = pop;
        checker.likeBtn = like;
        checker.ReloadBtn = reload;
        checker.LeaderBtn = leader;
        checker.GameOverPanel = panel;
        checker.continueBtn = continueButton;
        // These are deactivated last, once every reference to them is set: Load then skips them
        // when waking, so EndTimer's Awake waits until the panel is set active.
        panel.SetActive(false);
        paused.SetActive(false);

        Animated<pauseAnimShow>("Pause");
        Animated<TextAnim>("TextAnim");
        Animated<ArrowScript>("Arrow");
        Animated<MsgScript>("Msg");
        Animated<handPointing>("Hand");

        // AddComponent gives a TextMesh a Renderer as well.
        WorldLabel("Counter", "10").gameObject.AddComponent<Counter>();
        WorldLabel("TextMessage", "Nice shot!").gameObject.AddComponent<textMessage>();
        Add<BallDirectionChanger>("BallDirectionChanger");
        // An object with only its Transform, which the tag Bal makes findable.
        Make("Bal", "Bal");
        Add<Rotation>("Rotation");
    }

    // A live box out of view, cloned by BoxGenerator into each row.
    static GameObject Box(float x, GameObject particles)
    {
        // At y 10, and x ±10 from the generator, the box lies past the camera's view of y −5..5
        // and x ±2.81.
        GameObject box = Make("Box", "Box", x, 10);
        // Entry 1 of Constant.myColoresList is (255, 230 − 230/156, 255/156) = (255, 229, 1) in
        // integer steps, which Show prints as RGBA(1.000, 0.898, 0.004, 1.000).
        box.AddComponent<SpriteRenderer>().color = Constant.myColoresList[1];
        box.AddComponent<BoxScript>().BoxMainParticles = particles;
        // The number label is a child, so Instantiate copies it along with the box.
        WorldLabel("Text", "1", x, 10, box);
        return box;
    }

    public static void Benchmark()
    {
        MainCamera();
        Add<Benchmark03>("Benchmark03").TheFont = new Font { name = "font", material = new Material { name = "fontMaterial" } };
    }
}
