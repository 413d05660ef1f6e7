// The host's part: the scene the scripts look up, built in code from blank placeholders, the frame loop, and typed taps and keys.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Command words that Run calls by reflection. Each must name a public method without
    /// parameters on menu or, failing that, on playerCon.
    /// </summary>
    static readonly string[] buttons = { "startGame", "settingsOn", "settingsOff", "tiltControls", "leftControls", "rightControls",
        "soundYes", "soundNo", "musicYes", "musicNo", "moreGames", "midavia", "www", "pauseGame", "backButton", "runOnOff",
        "leftDown", "leftUp", "rightDown", "rightUp", "fire" };
    static GameObject controller, ship;
    static GameObject[] screen;

    public static void Main(string[] args)
    {
        // The optional first argument is the platform number handed to menu; with none it is 0. A
        // non-integer makes int.Parse throw before anything is built.
        Build(args.Length > 0 ? int.Parse(args[0]) : 0);
        Console.WriteLine(Status());
        for (string line; (line = Console.ReadLine()) != null;)
            Console.WriteLine(Run(line));
    }

    static GameObject Make(string name, string tag = "Untagged", GameObject parent = null, Vector3 position = default)
    {
        var made = new GameObject(name) { tag = tag };
        made.transform.position = position;
        // The parent is set after the position, and parenting keeps world position, so the
        // position given is always a world position. Under the ship at the origin, (-0.3, 0, 1) is
        // also the local offset.
        made.transform.parent = parent?.transform;
        return made;
    }

    static GameObject[] Ui<T>(GameObject parent, params string[] names) where T : Graphic, new()
    {
        return names.Select(n => Make(n, parent: parent)).Select(g => { g.AddComponent<T>(); return g; }).ToArray();
    }

    static GameObject Prefab(string name, string tag = "Untagged", bool serve = true, float radius = 0f)
    {
        // The prefab is taken out of the scene, so its scripts never run and Find skips it until a
        // clone is made. serve decides whether Resources.Load can find it by name.
        var prefab = Resources.Prefab(name, serve);
        prefab.tag = tag;
        if (radius > 0f)
            prefab.AddComponent<Collider>().radius = radius;
        return prefab;
    }

    // Builds the scene for a platform number and runs its first frame, as the game starts.
    public static void Build(int platform)
    {
        // Clearing first lets Build run again in one process, as a restart, without the old
        // scene's objects, invokes or held keys.
        Engine.Reset();
        // Set before the menu component is added below, because AddComponent runs its Awake at
        // once.
        menu.platformVersion = platform;
        Make("camera", "MainCamera").AddComponent<Camera>();
        // Graphics under these two parents appear in Status only while their parent is active,
        // since Status tests activeInHierarchy.
        GameObject settingsScreen = Make("settingsScreen"), gameScreen = Make("gameScreen");
        screen = Ui<Text>(null, "score", "highScoreValue", "level")
            .Concat(Ui<Image>(null, "start", "title", "run", "gameOver", "settings", "pause", "back", "musicOn", "musicOff"))
            .Concat(Ui<Image>(settingsScreen, "onLeft", "onRight", "tilt", "soundOn", "soundOff"))
            .Concat(Ui<Image>(gameScreen, "left", "right", "fire")).ToArray();
        var background = Make("background", position: new Vector3(0f, -5f, 10f));
        background.AddComponent<Renderer>();
        background.AddComponent<scrollBack>();

        foreach (var effect in new[] { "fire", "bonus1", "bonus2", "bonus3", "bonusSound" })
            Prefab(effect);
        Prefab("littleShip", "littleShip");
        Prefab("flag1", "flag");
        for (int row = 0; row < 3; row++)
        {
            var alienPrefab = Prefab("alien" + row, "alien", radius: 0.7f);
            alienPrefab.AddComponent<alien>();
            alienPrefab.AddComponent<AudioSource>();
        }
        Prefab("alienShot", "shot", radius: 0.2f).AddComponent<alienShot>();
        var shot = Prefab("myShot", "shot", false);
        var shotCollider = shot.AddComponent<CapsuleCollider>();
        shotCollider.radius = 0.1f;
        // Starts disabled, and Physics only tests enabled colliders, so clones of this shot
        // overlap nothing while it stays off.
        shotCollider.enabled = false;
        var shotScript = shot.AddComponent<myShot>();
        shotScript.killShip = Prefab("killShip", serve: false);
        shotScript.shotOnShot = Prefab("shotOnShot", serve: false);

        ship = Make("ship", "Player");
        ship.AddComponent<Rigidbody>();
        ship.AddComponent<Collider>().radius = 0.5f;
        ship.AddComponent<AudioSource>();
        var player = ship.AddComponent<playerCon>();
        player.myShot = shot;
        player.killPlayer = Prefab("killPlayer", serve: false);
        player.engine = Make("engine", parent: ship);
        player.leftBarrelPos = Make("leftBarrelPos", parent: ship, position: new Vector3(-0.3f, 0f, 1f)).transform;
        player.rightBarrelPos = Make("rightBarrelPos", parent: ship, position: new Vector3(0.3f, 0f, 1f)).transform;

        controller = Make("controller");
        controller.AddComponent<AudioSource>();
        // The menu's Awake runs inside AddComponent, before the fields below are set; its Start
        // waits for the first Frame, after them.
        var game = controller.AddComponent<menu>();
        game.song1 = new AudioClip { name = "song1" };
        game.song2 = new AudioClip { name = "song2" };
        game.myShip = ship;
        // One 1/60-second frame runs Start and then Update for each enabled script on an active
        // object. At 0.0167 seconds it falls short of the 0.02 fixed step, so no FixedUpdate runs
        // yet.
        Engine.Frame(1f / 60f);
    }

    // What the game holds and what a player would see: enabled Images and Texts on active objects.
    public static string Status()
    {
        // A graphic is listed only when its object and every parent are active and the graphic
        // itself is enabled. A Text adds its text, as in score="Score 0".
        var shown = screen.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Graphic>()).Where(g => g.enabled)
            .Select(g => g is Text text ? g.name + "=\"" + text.text + "\"" : g.name);
        // Invariant formatting keeps a dot as the decimal separator in any culture, and x is
        // rounded to two places, so 4.567 prints as 4.57.
        return FormattableString.Invariant($"gameState={menu.gameState} wave={menu.waveNum} lives={menu.lives} score={menu.score} high={menu.highScore} aliensLeft={menu.aliensLeft} x={ship.transform.position.x:0.00} | ")
            + string.Join(" ", shown);
    }

    // Runs one typed command and returns the status line after it.
    public static string Run(string command)
    {
        string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float number = 0f;
        // A number counts only with exactly two words and an invariant-culture float, so "wait
        // 0.5" works and "wait 0,5" does not.
        bool numbered = words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out number);
        // Button words are checked first. hold and release take a KeyCode name spelled as in the
        // enum, case-sensitive ("hold Space"). tilt sets only the x of acceleration. touch
        // truncates, so "touch 1.9" gives 1. wait runs round(seconds × 60) frames, so "wait 2.1"
        // runs 126 and "wait 0.05" runs 3.
        if (words.Length == 1 && buttons.Contains(words[0]))
        {
            Component target = typeof(menu).GetMethod(words[0]) != null ? controller.GetComponent<menu>() : ship.GetComponent<playerCon>();
            target.GetType().GetMethod(words[0]).Invoke(target, null);
        }
        else if (words.Length == 2 && (words[0] == "hold" || words[0] == "release") && Enum.TryParse(words[1], out KeyCode key))
            Input.SetKey(key, words[0] == "hold");
        else if (numbered && words[0] == "tilt")
            Input.acceleration = new Vector3(number, 0f, 0f);
        else if (numbered && words[0] == "touch")
            Input.touchCount = (int)number;
        else if (numbered && words[0] == "wait")
            for (int frame = 0; frame < Math.Round(number * 60f); frame++)
                Engine.Frame(1f / 60f);
        else
            return "unknown command: " + command + "\n" + Status();
        return Status();
    }
}
