// Stands in for the engine's scene, screen and renderer: builds the scene in code as the Unity scene
// would hold it, then reads commands a line from standard input, runs frames and prints the screen.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Kept after Build so WorldText can print the player's rotation and pick the platform out of
    /// Engine.objects, and so the tests can reach the camera's AudioSource.
    /// </summary>
    public static GameObject player, platform;
    public static Camera camera;

    public static void Main()
    {
        Build();
        // One frame before the first print lets every behaviour run Start and lets OnGUI fill
        // GUI.drawn, so the first screen is not empty.
        Engine.Frame();
        Show();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (Do(line))
                Show();
            else
                Console.WriteLine("can't read: " + line);
        }
    }

    public static void Build()
    {
        // With orthographicSize 10 the camera sees 10 world units above and below its centre, and
        // 10 × 1150 / 2000 = 5.75 to each side.
        Screen.width = 1150;
        Screen.height = 2000;
        var view = new GameObject("Main Camera");
        view.transform.position = new Vector3(0, 0, -10);
        camera = view.AddComponent<Camera>();
        camera.orthographicSize = 10;
        view.AddComponent<AudioSource>();

        player = new GameObject("player");
        player.transform.position = new Vector3(0, -4, 0);
        // Gravity 0 keeps the player in place under Engine's physics, so only its rotation
        // changes.
        player.AddComponent<Rigidbody2D>().gravityScale = 0;
        var control = player.AddComponent<PlayerController>();
        control.moveUp = KeyCode.LeftArrow;
        control.moveDown = KeyCode.RightArrow;
        for (var i = 0; i < 2; i++)
        {
            var circle = new GameObject("circle" + (i + 1)).AddComponent<followb>();
            circle.followB = player.transform;
            // The two circles get opak 0 and π; the tests expect circle2 on the opposite side of
            // the player from circle1.
            circle.opak = i * Mathf.PI;
        }

        platform = new GameObject("platform");
        // The platform keeps the default gravityScale of 1, so its downward speed grows by 9.81/60
        // each frame.
        platform.AddComponent<Rigidbody2D>();
        platform.AddComponent<BoxCollider2D>().size = new Vector2(2, 0.5f);
        var bottom = new GameObject("BottomEdge");
        bottom.AddComponent<bottomWall>();
        var line = bottom.AddComponent<BoxCollider2D>();
        line.size = new Vector2(20, 1);
        // As a trigger it never blocks a body in Engine.Physics and only reports enter and exit to
        // bottomWall.
        line.isTrigger = true;
        var grey = new GameObject("platn");
        grey.transform.position = new Vector3(0, -100, 0);
        grey.AddComponent<BoxCollider2D>().size = new Vector2(3, 0.5f);
        grey.AddComponent<Renderer>();

        var manager = new GameObject("GameManager");
        var game = manager.AddComponent<GameManager>();
        game.enter = KeyCode.Space;
        game.HowToKey = KeyCode.H;
        game.InfoKey = KeyCode.I;
        game.EscapeKey = KeyCode.Escape;
        game.mutm = KeyCode.M;
        game.mainCam = camera;
        game.TheSkin = new GUISkin();
        game.back = new GUISkin();
        game.btn = new Texture2D();
        var scene = manager.AddComponent<setup>();
        scene.mainCam = camera;
        scene.plat = platform;
        scene.Platform = platform.transform;
        scene.PlayerRoot = player.transform;
        scene.LeftEdge = new GameObject("LeftEdge").transform;
        scene.RightEdge = new GameObject("RightEdge").transform;
        scene.BottomEdge = bottom.transform;
        scene.BottomEdgePoint = new GameObject("BottomEdgePoint").transform;
        scene.Thendl = Wall("Thendl");
        scene.Thends = Wall("Thends");
        scene.Thendp = Wall("Thendp");
        scene.platn = grey;
        scene.velx = new[] { -4f, 4f, 0f };
        scene.vely = new[] { -5f, -5f, 2f };
        scene.rest = KeyCode.R;
        manager.AddComponent<AdBanner>();
    }

    static GameObject Wall(string name)
    {
        var wall = new GameObject(name);
        wall.transform.position = new Vector3(0, 10.5f, 0);
        wall.AddComponent<Renderer>().bounds.extents = new Vector3(1.5f, 0.5f, 0);
        wall.AddComponent<Rigidbody2D>();
        return wall;
    }

    // key NAME [N], touch X Y [N], click X Y, wait N; false when the line can't be read.
    public static bool Do(string line)
    {
        // Repeated spaces give no empty words, and a blank line gives none at all, so word[0]
        // throws IndexOutOfRangeException and the line is refused.
        var word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (word[0])
            {
                case "key":
                    var key = Enum.Parse<KeyCode>(word[1]);
                    var held = Count(word, 2);
                    // The key counts as pressed only in the first frame, since Engine.Frame
                    // empties Input.down at its end, and as held for every frame of the count;
                    // e.g. key LeftArrow 60 holds it for one second of game time.
                    Input.held.Add(key);
                    Input.down.Add(key);
                    Frames(held);
                    Input.held.Clear();
                    return true;
                case "touch":
                    var touch = new Vector2(Number(word[1]), Number(word[2]));
                    var touched = Count(word, 3);
                    Input.touches.Add(touch);
                    Frames(touched);
                    Input.touches.Clear();
                    return true;
                case "click":
                    // The click is given in GUI points with the origin top-left and lasts one
                    // frame, since Engine.Frame drops it after OnGUI.
                    GUI.click = new Vector2(Number(word[1]), Number(word[2]));
                    Engine.Frame();
                    return true;
                case "wait":
                    // A count of 0 runs no frame, but the screen is still printed.
                    Frames(int.Parse(word[1]));
                    return true;
            }
        }
        catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException) { }
        // Reached for an unknown command and for any line whose parsing threw one of the caught
        // exceptions.
        return false;
    }

    static int Count(string[] word, int at) { return word.Length > at ? int.Parse(word[at]) : 1; }
    static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

    static void Frames(int count)
    {
        for (var i = 0; i < count; i++)
            Engine.Frame();
    }

    public static string ScreenText()
    {
        // Newlines inside a label become " / ", so a label drawn on two lines keeps the printout
        // on one line.
        return "screen: " + string.Join(" ", GUI.drawn).Replace("\n", " / ");
    }

    public static string WorldText()
    {
        // The circles, the platform and any grey clones, in Engine.objects order; the template
        // platn is left out by its name.
        var shown = Engine.objects.Where(o => o.GetComponent<followb>() != null || o == platform || o.name == "platn(Clone)");
        return "world: player " + At(player.rigidbody2D.rotation)
            + string.Concat(shown.Select(o => " " + o.name + " " + At(o.transform.position.x) + ", " + At(o.transform.position.y)));
    }

    static string At(float value) { return value.ToString("F2", CultureInfo.InvariantCulture); }

    static void Show()
    {
        Console.WriteLine(ScreenText());
        Console.WriteLine(WorldText());
    }
}
