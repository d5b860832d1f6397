using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

// The start: with no engine, this does the engine's part. It builds the scene that is loaded (blank
// placeholders for art and sound), wakes it, and turns lines of standard input into mouse, key and
// contact events and the passing of time, printing the state after each.
public static class Host
{
    static List<GameObject> built;

    public static void Main()
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Console.WriteLine(Run("load Game"));
        for (string line; (line = Console.ReadLine()) != null;) Console.WriteLine(Run(line));
    }

    public static string Run(string line)
    {
        var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        var target = w.Length > 1 ? GameObject.Find(w[1]) ?? GameObject.Find(w[1] + "(Clone)") : null;
        switch (w.Length > 0 ? w[0] : "")
        {
            case "load" when w.Length == 2: Application.LoadLevel(w[1]); break;
            case "down" when Pointer(w, target): target.SendMessage("OnMouseDown"); break;
            case "drag" when Pointer(w, target): target.SendMessage("OnMouseDrag"); break;
            case "up" when Pointer(w, target): target.SendMessage("OnMouseUp"); target.SendMessage("OnMouseUpAsButton"); break;
            case "click" when target != null && w.Length == 2:
                target.SendMessage("OnMouseDown"); target.SendMessage("OnMouseUp"); target.SendMessage("OnMouseUpAsButton"); break;
            case "hit" when target != null && w.Length == 2:
                target.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = GameObject.Find("Ball") }); break;
            case "back" when w.Length == 1:
                Input.pressed = KeyCode.Escape;
                foreach (GameObject g in Object.FindObjectsOfType(typeof(GameObject))) g.SendMessage("Update");
                Input.pressed = KeyCode.None; break;
            case "wait" when w.Length == 2 && float.TryParse(w[1], out float seconds): Time.Pass(seconds); break;
            default: return "bad line: " + line;
        }
        if (Application.isLoadingLevel) Build();
        var texts = Object.FindObjectsOfType(typeof(TextMesh)).Select(t => ((TextMesh)t).text);
        return $"{Application.loadedLevelName} | {string.Join(" ", texts)} | time {(Time.timeScale == 0 ? "stopped" : "runs")} | sound {MSound.volume} music {MMusic.volume}";
    }

    static bool Pointer(string[] w, GameObject target)
    {
        if (target == null || w.Length != 4 || !float.TryParse(w[2], out float x) || !float.TryParse(w[3], out float y)) return false;
        Input.mousePosition = new Vector3(x, y, 0);
        return true;
    }

    // Builds the scene that LoadLevel named, then sends Awake and Start to what it built.
    static void Build()
    {
        Application.isLoadingLevel = false;
        built = new List<GameObject>();
        if (Application.loadedLevelName == "Game") BuildGame();
        if (Application.loadedLevelName == "Settings") BuildSettings();
        foreach (var g in built) g.SendMessage("Awake");
        foreach (var g in built) g.SendMessage("Start");
    }

    static void BuildGame()
    {
        var game = Common("Game").AddComponent<Game>();
        var root = game.gameObject;
        Button("PauseBtn", root, 6, 3);
        foreach (var name in new[] { "whistle", "win", "loose", "haa_girl", "haa_boy" }) Make(name, root).With<AudioSource>();
        var ball = Make("Ball", root, -4, 1).With<SpriteRenderer>().With<Rigidbody2D>().With<BallScript>();
        ball.tag = "ball";
        ball.rigidbody2D.gravityScale = 0;
        var score = Make("Score", root, 0, 3).With<TextMesh>();
        score.AddComponent<ScoreScript>().text = score.GetComponent<TextMesh>();
        Make("UserCourt", root, -4, -3).AddComponent<PartScript>().isUserPart = true;
        Make("EnemyCourt", root, 4, -3).AddComponent<PartScript>();
        Make("Out", root, 0, -4).AddComponent<PartScript>().isOut = true;
        var input = Make("Input", root).AddComponent<UserInputScript>();
        input.slider = Slider("PowerBar", root, -4, 2);
        foreach (var sprite in input.slider.GetComponentsInChildren<SpriteRenderer>()) sprite.enabled = false;
        input.arrowCenter = Make("Arrow", root, -4, -1).transform;
        var mask = Make("Mask").With<Animator>();
        mask.AddComponent<MaskScript>().animator = mask.GetComponent<Animator>();
        game.charPosition = Make("CharPosition", root, -4, -1).transform;

        var pause = Prefab("Pause").AddComponent<MPause>();
        pause.back = Make("Back", pause.gameObject).With<SpriteRenderer>();
        game.pause = pause.gameObject;
        var finish = Prefab("Finish").With<BoxCollider2D>().AddComponent<MFinish>();
        var popup = finish.gameObject;
        finish.back = Make("Back", popup).With<SpriteRenderer>();
        finish.label = Make("Label", popup, 0, 1).With<TextMesh>().With<Renderer>().AddComponent<MLabel>();
        finish.menuBtn = Button("MenuBtn", popup, -2, -1);
        finish.resumeBtn = Button("ResumeBtn", popup, 0, -1);
        finish.replayBtn = Button("ReplayBtn", popup, 2, -1);
        game.finish = popup;

        var skins = new GameObject[2];
        game.chars = new GameObject[2];
        game.enemySetPrefabs = new GameObject[2];
        for (int i = 0; i < 2; i++)
        {
            skins[i] = Prefab("Enemy").With<Animator>();
            var enemy = skins[i].AddComponent<EnemyScript>();
            enemy.isGirl = i == 1;
            enemy.animator = skins[i].GetComponent<Animator>();
            game.chars[i] = Prefab("Player").With<Animator>();
            var player = game.chars[i].AddComponent<CharacterController>();
            player.isGirl = i == 1;
            player.animator = game.chars[i].GetComponent<Animator>();
            var set = Prefab("EnemySet").AddComponent<EnemySetScript>();
            set.skins = skins;
            set.positions = new[] { Make("Position", set.gameObject, 2 + i, -1).transform, Make("Position", set.gameObject, 5 - i, -1).transform };
            game.enemySetPrefabs[i] = set.gameObject;
        }
    }

    static void BuildSettings()
    {
        var root = Common("Settings").With<Settings>();
        Button("SoundBtn", root, -2, 1);
        Button("MusicBtn", root, -2, -1);
        Button("BackBtn", root, -5, 3);
        Slider("SoundSlider", root, 1, 1);
        Slider("MusicSlider", root, 1, -1);
    }

    // The camera, the music and the scene's object with its two button sounds.
    static GameObject Common(string name)
    {
        var camera = Make("Main Camera");
        camera.AddComponent<Camera>().orthographicSize = 3.6f;
        camera.tag = "MainCamera";
        camera.transform.position = new Vector3(0, 0, -10);
        Make("Music").With<AudioSource>().With<MMusic>();
        var root = Make(name);
        Make("UpSnd", root).With<AudioSource>().With<MSound>();
        Make("DownSnd", root).With<AudioSource>().With<MSound>();
        return root;
    }

    static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0)
    {
        var g = new GameObject(name);
        g.transform.parent = parent?.transform;
        g.transform.position = new Vector3(x, y, 0);
        built.Add(g);
        return g;
    }

    static GameObject Prefab(string name)
    {
        var g = Make(name);
        g.SetActive(false);
        return g;
    }

    static GameObject With<T>(this GameObject g) where T : Component, new()
    {
        g.AddComponent<T>();
        return g;
    }

    static MButton Button(string name, GameObject parent, float x, float y)
    {
        return Make(name, parent, x, y).With<SpriteRenderer>().AddComponent<MButton>();
    }

    static MSlider Slider(string name, GameObject parent, float x, float y)
    {
        var slider = Make(name, parent, x, y).With<SpriteRenderer>().AddComponent<MSlider>();
        slider.knob = Make("Knob", slider.gameObject, x, y).With<SpriteRenderer>().transform;
        return slider;
    }
}
