// The host: it plays the Unity editor's and player's part for the game's scripts, and no more. It builds the scene that the editor
// would hold, loads it as the player does, and runs it frame by frame from the player's typed actions (see README).
using System;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class Host
{
    /// <summary>
    /// Each frame advances the game by this many seconds: "wait 2" runs Math.Round(2 / 0.1) = 20
    /// frames, and each tap costs one frame.
    /// </summary>
    public const float FrameTime = 0.1f;
    /// <summary>
    /// Do answers with this list, and no screen, whenever a line matches no command, including a
    /// tap or wait whose number is negative or unreadable.
    /// </summary>
    public const string Commands = "commands: tap [n], wait <seconds>, click <button name>, pause, resume, escape";
    public readonly Boat Boat;
    public readonly Canvas Menu;
    public readonly Canvas Bonus;
    public readonly Transform Ship;
    readonly Text _message;
    readonly Button _soundButton;
    /// <summary>
    /// This collider is the argument of every OnTriggerEnter2D that Frame sends to an asteroid
    /// reaching the ship's height.
    /// </summary>
    readonly Collider2D _shipCollider;
    const float ScreenBottom = -5;

    public bool Closed { get; private set; }

    public Host(bool bot)
    {
        // Until Player.Load runs, Player.Awake returns at once, so no Awake runs while the
        // constructor builds the scene; every component wakes in Start, in scene order.
        Camera.main = Make("Main Camera").AddComponent<Camera>();
        Boat = Make("Boat").AddComponent<Boat>();
        // The bot flag sets both the Boat's activation and its coeffBoat, 10 against 1; Program
        // prints the Boat's results after the run only when ActivateBoat is set.
        Boat.ActivateBoat = bot;
        Boat.coeffBoat = bot ? 10 : 1;
        Boat.LimitTimeModel = 60;
        MMADVT ads = Make("Ads").AddComponent<MMADVT>();
        ads.showBanner = true;
        ads.isNeedShowInterstitial = true;

        // Prefabs are assets, outside the running scene: they never run themselves.
        Transform prefabs = Make("Prefabs").transform;
        // An inactive root is left out of Player.Scene, so nothing under it wakes, starts or gets
        // Update; a clone made by Instantiate keeps the asteroid's own active flag and becomes a
        // root of its own, so it runs.
        prefabs.gameObject.SetActive(false);

        GameObject asteroid = Make("Asteroid", prefabs);
        asteroid.AddComponent<SpriteRenderer>();
        asteroid.AddComponent<Collider2D>();
        asteroid.AddComponent<MotionRelativeModel>().ProportionalityCoefficient = 1;
        Asteroid asteroidScript = asteroid.AddComponent<Asteroid>();
        asteroidScript.EffectLight = Make("Light", asteroid.transform, typeof(ParticleSystem));
        asteroidScript.EffectRightPart = Make("Right part", asteroid.transform);
        asteroidScript.EffectLeftPart = Make("Left part", asteroid.transform);
        asteroidScript.EffectCenterPart = Make("Center part", asteroid.transform);
        asteroidScript.OptionalAsteroid = Make("Optional", asteroid.transform);
        asteroidScript.PartAsteroid = Make("Parts", asteroid.transform, typeof(ParticleSystem));

        // Screen lists only rows found under the Menu canvas; this row, under the inactive
        // Prefabs, is never among them.
        GameObject row = Make("Row", prefabs, typeof(RectTransform));
        UpgradeViewStructure structure = row.AddComponent<UpgradeViewStructure>();
        structure.ButtonBonus = Make("Button", row.transform).AddComponent<Button>();
        structure.NameBonus = Make("Name", row.transform).AddComponent<Text>();
        structure.Icon = Make("Icon", row.transform).AddComponent<Image>();
        structure.CostBonus = Make("Cost", row.transform).AddComponent<Text>();
        structure.ScoreBonus = Make("After the purchase", row.transform).AddComponent<Text>();
        structure.DescriptionBonus = Make("Current value", row.transform).AddComponent<Text>();
        structure.Level = Make("Level", row.transform).AddComponent<Text>();
        structure.DontActive = Make("Dont active", row.transform).transform;

        // The flight: the tinted background, the asteroids' source and the ship.
        GameObject background = Make("Background", null, typeof(RectTransform));
        ((RectTransform)background.transform).rect = new Rect(0, 0, 1, 1);
        GameObject scroller = Make("Scroller", background.transform);
        Make("Space", scroller.transform).AddComponent<SpriteRenderer>().sprite = new Sprite("Space", 100, 100);
        Scroller scrollerScript = scroller.AddComponent<Scroller>();
        // At this point the Space object made just above is the scroller's only child, so index 0
        // finds it; a child added before it would be taken instead.
        scrollerScript.ObjectBackground = scroller.transform.GetChild(0).gameObject;
        // The field is private, so it is set by reflection; if the name stops matching, GetField
        // gives null and SetValue throws NullReferenceException inside the constructor.
        typeof(Scroller).GetField("_spriteColor", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(scrollerScript, new Color(0.5f, 0.6f, 1, 1));
        scroller.AddComponent<MotionRelativeModel>().ProportionalityCoefficient = 10;

        GameObject generator = Make("Generator");
        // GeneratorAsteroids places each asteroid at its own position, so asteroids start at y 5,
        // eight units above the ship's y of −3 set below.
        generator.transform.localPosition = new Vector3(0, 5, 0);
        generator.AddComponent<GeneratorAsteroids>().AsteroidPrefab = asteroid;

        GameObject menu = Make("Menu", null, typeof(RectTransform));
        Menu = menu.AddComponent<Canvas>();
        ActivateMenuUpgrade menuToggle = menu.AddComponent<ActivateMenuUpgrade>();
        UpgradeBuilderView builder = menu.AddComponent<UpgradeBuilderView>();
        builder.UpgradeStructure = row;
        builder.СontentPanel = Make("Content", menu.transform, typeof(RectTransform)).transform;

        GameObject ship = Make("Ship");
        Ship = ship.transform;
        Ship.localPosition = new Vector3(0, -3, -400);
        _shipCollider = ship.AddComponent<Collider2D>();
        ship.AddComponent<Animation>().AddClip(new AnimationClip(), "Spaceship");
        ship.AddComponent<SpaceShipAnimation>();
        ship.AddComponent<FireControl>().Fire = (RectTransform)Make("Fire", Ship, typeof(RectTransform)).transform;
        ship.AddComponent<ForShip>().Menu = Menu;

        // The screens over the flight: the buttons, the bar, the bonus message; and the view that joins them to the model.
        GameObject hud = Make("HUD", null, typeof(RectTransform));
        hud.AddComponent<Canvas>();
        var frame = (RectTransform)Make("Bar frame", hud.transform, typeof(RectTransform)).transform;
        frame.sizeDelta = new Vector2(20, 200);
        ShootControl bar = Make("Bar", frame, typeof(RectTransform)).AddComponent<ShootControl>();
        bar.parent = frame;
        bar.current = (RectTransform)bar.transform;
        bar.current.sizeDelta = new Vector2(20, 50);

        GameObject bonus = Make("Bonus", null, typeof(RectTransform));
        Bonus = bonus.AddComponent<Canvas>();
        // The bonus canvas has its own toggle, wired to its "ok" button below; the Menu's toggle
        // is wired to the HUD's "menu" button.
        ActivateMenuUpgrade bonusToggle = bonus.AddComponent<ActivateMenuUpgrade>();
        _message = Make("Message", bonus.transform).AddComponent<Text>();
        Make("ok", bonus.transform).AddComponent<Button>().onClick.AddListener(bonusToggle.showBonus);

        GameObject music = Make("Music");
        MusicManager musicManager = music.AddComponent<MusicManager>();
        musicManager.MusicCollision = Make("Collision", music.transform, typeof(AudioSource));
        musicManager.MusicMove = Make("Move", music.transform, typeof(AudioSource));
        musicManager.BackgroundMusic = Make("Background music", music.transform, typeof(AudioSource));

        View view = Make("View").AddComponent<View>();
        // The sound button also gets an Image, whose sprite name Screen prints; the field keeps
        // the button for that.
        view.ButtonSound = _soundButton = Make("sound", hud.transform, typeof(Button), typeof(Image)).GetComponent<Button>();
        view.MusicManagerOb = music;
        view.message = _message;
        view.CanvasMenu = bonus;
        view.ButtonSound.onClick.AddListener(view.SoundStateChange);
        Make("menu", hud.transform).AddComponent<Button>().onClick.AddListener(menuToggle.showBonus);
        Make("restart", hud.transform).AddComponent<Button>().onClick.AddListener(view.RestartGame);
    }

    // Loads the scene as Unity does: every component's Awake, then Start, then the application's focus.
    public string Start()
    {
        // Load wakes and then starts every component of the active scene; focus true follows,
        // before the first screen is returned.
        Player.Load();
        Player.SendToAll("OnApplicationFocus", true);
        return Screen();
    }

    // One line of the player's input; answers with what the screen shows.
    public string Do(string line)
    {
        // The line splits at the first space only, so a button name with spaces stays whole in
        // rest.
        string[] words = line.Trim().Split(' ', 2);
        string rest = words.Length > 1 ? words[1].Trim() : "";
        float number;
        bool hasNumber = float.TryParse(rest, out number) && number >= 0;
        switch (words[0])
        {
            // "tap" alone taps once; "tap 3" runs three frames with the mouse down; a fraction
            // rounds up, since "tap 2.5" loops for i = 0, 1, 2; "tap 0" runs no frame but still
            // returns the screen.
            case "tap" when rest == "" || hasNumber:
                for (int i = 0; i < (rest == "" ? 1 : number); i++)
                {
                    // Player.Frame clears the mouse flag at the end of each frame, so it is set
                    // again before each one.
                    Input.MouseButtonDown = true;
                    Frame();
                }
                break;
            case "wait" when hasNumber:
                // "wait 0.26" runs Math.Round(2.6) = 3 frames; a wait under half a frame, such as
                // 0.04, runs none.
                for (int i = 0; i < Math.Round(number / FrameTime); i++)
                    Frame();
                break;
            case "click" when rest != "":
                Click(rest);
                // One frame after the click lets the scripts' Update show its effects in the
                // screen returned.
                Frame();
                break;
            case "pause":
                // Pause runs no frame, so game time stands still until resume, which sends focus
                // true and then runs one frame.
                Player.SendToAll("OnApplicationFocus", false);
                break;
            case "resume":
                Player.SendToAll("OnApplicationFocus", true);
                Frame();
                break;
            case "escape":
                Input.KeyDown = KeyCode.Escape;
                Frame();
                break;
            default:
                return Commands + Environment.NewLine;
        }
        return Screen();
    }

    // The game is closed: Unity's player sends OnApplicationQuit.
    public void Quit()
    {
        // Frame calls Quit when a script asks to quit, and Program calls it again after its loop;
        // Closed lets OnApplicationQuit go out once.
        if (!Closed)
            Player.SendToAll("OnApplicationQuit");
        Closed = true;
    }

    public string Screen()
    {
        var screen = new StringBuilder();
        // With no sprite on the sound button, the first line leaves the sound part out.
        Sprite soundIcon = _soundButton.GetComponent<Image>().sprite;
        screen.AppendLine("score " + SystemNumbers.RenameNumbers(GameModel.Model.Score) + ", speed " + SystemNumbers.RenameNumbers(GameModel.Model.Speed)
            + (soundIcon == null ? "" : ", sound button: " + soundIcon.name));
        if (Menu.enabled)
        {
            foreach (UpgradeViewStructure row in Menu.gameObject.GetComponentsInChildren<UpgradeViewStructure>())
            {
                screen.AppendLine("  [" + row.ButtonBonus.name + "] " + row.NameBonus.text + " | level " + row.Level.text + " | cost " + row.CostBonus.text
                    + " | " + row.DescriptionBonus.text + " | " + row.ScoreBonus.text + " | " + (row.ButtonBonus.interactable ? "can buy" : "can't buy"));
            }
        }
        if (Bonus.enabled)
            screen.AppendLine("  " + _message.text);
        return screen.ToString();
    }

    // A button works while it is interactable and its canvas is shown, as in Unity.
    void Click(string name)
    {
        // The first button with that exact name in scene order, active roots depth first, is the
        // one clicked; buttons under inactive objects are not found.
        Button button = Player.Scene().Select(g => g.GetComponent<Button>()).FirstOrDefault(b => b != null && b.name == name);
        // The nearest Canvas from the button upward decides whether it is shown; a click that
        // finds no button, or a hidden or non-interactable one, does nothing, but Do still runs a
        // frame.
        if (button != null && button.interactable && button.GetComponentInParent<Canvas>().enabled)
            button.onClick.Invoke();
    }

    void Frame()
    {
        // Once closed, no frame runs.
        if (Closed)
            return;
        Player.Frame(FrameTime);
        // The scene is read after Update, so an asteroid made during this frame is checked at
        // once.
        foreach (Asteroid asteroid in Player.Scene().Select(g => g.GetComponent<Asteroid>()).Where(a => a != null))
        {
            // Reaching the ship's height counts as a hit, the part that Unity's 2D physics plays;
            // an asteroid gets at most one of the two messages in a frame.
            if (asteroid.transform.position.y <= Ship.position.y)
                asteroid.gameObject.SendMessage("OnTriggerEnter2D", _shipCollider);
            else if (asteroid.transform.position.y < ScreenBottom)
                asteroid.gameObject.SendMessage("OnBecameInvisible");
        }
        // A script's Application.Quit only sets a flag; the host closes the game at the end of the
        // frame that set it.
        if (Application.QuitRequested)
            Quit();
    }

    /// <summary>
    /// The component types go to the GameObject constructor, where RectTransform takes the place of
    /// the Transform; with worldPositionStays false a child keeps its local position, the zero
    /// vector, relative to its parent.
    /// </summary>
    static GameObject Make(string name, Transform parent = null, params Type[] components)
    {
        var gameObject = new GameObject(name, components);
        if (parent != null)
            gameObject.transform.SetParent(parent, false);
        return gameObject;
    }
}
