// The start: does the host's part for the scripts. It builds each scene as the editor's would,
// reads typed keys and button names, runs frames and prints what the screen shows.
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Begin makes Build the engine's scene builder and loads scene 0. Run then reads one command per
/// line, and Do turns each into a key press, a SceneChanger button call or idle time. Pass advances
/// that time in fixed frames, and Show prints the active objects after each command. Build
/// recreates a scene from its index: every scene gets a canvas with a SceneChanger, and scenes from
/// index 2 also get the score, hint and move counter, a player tile, one matching tile and partner
/// per entry of rows, and a spawner whose prefab fields it fills.
/// </summary>
public static class Game
{
    /// <summary>
    /// One frame in seconds, so Pass(0.5f) runs 25 frames and Pass(1f) runs 50.
    /// </summary>
    public const float FrameTime = 0.02f;

    // script, row, partner distance, partner tag, partner layer, mask field, square field
    static readonly object[][] rows =
    {
        new object[] { typeof(Raycasting), 4, 1, "number2", 8, "numberLayer1", "firstPerfectSquare" },
        new object[] { typeof(RayCasting1), 3, 2, "number3", 9, "numberLayer2", "secondPerfectSquare" },
        new object[] { typeof(RayC04), 2, 3, "number4", 10, "numberLayer3", "thirdPerfectSquare" },
        new object[] { typeof(RayC05), 1, 4, "number4", 10, "numberLayer3", "fourthPerfectSquare" },
        new object[] { typeof(RayC06), -1, 5, "number5", 11, "numberLayer4", "fifthPerfectSquare" },
        new object[] { typeof(RayC07), -2, 6, "number5", 11, "numberLayer4", "fifthPerfectSquare" },
        new object[] { typeof(RiskyMoves), -3, 7, "number4", 10, "numberLayer3", "gottagobuddy" },
        new object[] { typeof(RiskyMoves1), -4, 8, "number5", 11, "numberLayer4", "gottagobuddy" },
    };

    public static void Main()
    {
        Run(Console.In, Console.Out);
    }

    public static void Run(TextReader input, TextWriter output)
    {
        Begin();
        Show(output);
        string line;
        // quitAsked is tested before each read, so once Application.Quit is called no further line
        // is read.
        while (!Engine.quitAsked && (line = input.ReadLine()) != null)
        {
            if (!Do(line.Trim())) output.WriteLine("not understood: " + line);
            Show(output);
        }
    }

    public static void Begin()
    {
        // This must be set first, because LoadScene calls the builder at once to fill the scene.
        Engine.builder = Build;
        Engine.quitAsked = false;
        SceneManager.LoadScene(0);
        // One frame lets every active script's Start run before the first screen or command.
        Pass(FrameTime);
    }

    // w, a, s, d press that key; an empty line lets a second pass; a SceneChanger method presses that button
    public static bool Do(string line)
    {
        // Only public instance methods declared on SceneChanger itself count as buttons, so
        // inherited ones such as StartCoroutine do not.
        MethodInfo button = typeof(SceneChanger).GetMethod(line, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
        // Only a lower-case letter passes this test, and Parse then ignores case to get KeyCode.D
        // from "d". The length check keeps an empty line, which Contains accepts, out of this
        // branch.
        if (line.Length == 1 && "wasd".Contains(line))
        {
            Input.Press(Enum.Parse<KeyCode>(line, true));
            // The key counts for one frame only; the half second after it is 25 frames.
            Pass(0.5f);
        }
        else if (line == "") Pass(1f);
        else if (button != null)
        {
            button.Invoke(UnityEngine.Object.FindObjectOfType<SceneChanger>(), null);
            Pass(FrameTime);
        }
        else return false;
        return true;
    }

    public static void Pass(float seconds)
    {
        // The 0.001 margin absorbs float drift in t, so Pass(0.06f) runs 3 frames, not 4.
        for (float t = 0; t < seconds - 0.001f; t += FrameTime) Engine.Frame(FrameTime);
    }

    public static GameObject Find(string name)
    {
        return Engine.objects.Find(g => g.name == name);
    }

    static void Show(TextWriter output)
    {
        output.WriteLine("scene " + Engine.scene);
        foreach (GameObject g in Engine.objects)
        {
            if (!g.activeSelf) continue;
            Text text = g.GetComponent<Text>();
            Vector3 p = g.transform.position;
            output.WriteLine(text != null ? "  " + g.name + ": " + text.text : string.Format(CultureInfo.InvariantCulture, "  {0} ({1:0.##}, {2:0.##})", g.name, p.x, p.y));
        }
    }

    static GameObject Make(string name, float x = 0, float y = 0, bool shown = true)
    {
        GameObject g = new GameObject(name);
        g.transform.position = new Vector3(x, y, 0);
        g.SetActive(shown);
        return g;
    }

    static GameObject Tile(string name, float x, float y, string tag, int layer)
    {
        GameObject g = Make(name, x, y);
        g.tag = tag;
        g.layer = layer;
        g.AddComponent<Rigidbody2D>();
        return g;
    }

    static GameObject Prefab(string name)
    {
        GameObject g = Tile(name, 0, 0, "number1", 0);
        // Once out of the scene list, the prefab gets no frames, contacts or ray hits; only copies
        // made by Instantiate join the scene.
        Engine.objects.Remove(g);
        return g;
    }

    static void Build(int index)
    {
        GameObject canvas = Make("Canvas");
        canvas.AddComponent<SceneChanger>().sceneId = 2;
        if (index < 2) return;

        GameObject scoreText = Make("ScoreText");
        scoreText.AddComponent<Text>().text = "Perfect Square Score : 0";
        ScoringSystem scoring = canvas.AddComponent<ScoringSystem>();
        Engine.Set(scoring, "perfectSquareText", scoreText.GetComponent<Text>());
        Engine.Set(scoring, "starsText", Make("Stars", 0, 0, false));
        Engine.Set(scoring, "punishmentIndicator", Make("Punishment", 0, 0, false));
        Engine.Set(scoring, "winIndicator", Make("Win", 0, 0, false));

        GameObject hint = Make("Hint", 0, 0, false);
        HintGuide hintGuide = canvas.AddComponent<HintGuide>();
        Engine.Set(hintGuide, "hintImg", hint.AddComponent<Image>());
        Engine.Set(hintGuide, "showTime", 1.5f);

        // The player tile sits at (-5, 0) on layer 0, and its GridMovement is the one handed to
        // Movement.
        GameObject player = Tile("Tile", -5, 0, "number1", 0);
        GameObject movesText = Make("MovesText");
        movesText.AddComponent<Text>();
        Movement movement = canvas.AddComponent<Movement>();
        Engine.Set(movement, "movesmadeText", movesText.GetComponent<Text>());
        Engine.Set(movement, "movesbyGridscript", player.AddComponent<GridMovement>());

        // Each row gives a tile at (-5, row) and a partner the given distance to its right, with
        // the partner's tag and layer. For Raycasting that is a tile at (-5, 4), a partner at (-4,
        // 4) on layer 8, and a mask of 1 << 8 = 256.
        foreach (object[] row in rows)
        {
            Type script = (Type)row[0];
            int y = (int)row[1], layer = (int)row[4];
            GameObject tile = Tile(script.Name, -5, y, "number1", 0);
            tile.AddComponent<GridMovement>();
            GameObject partner = Tile(script.Name + "Partner", -5 + (int)row[2], y, (string)row[3], layer);
            Component match = tile.AddComponent(script);
            Engine.Set(match, (string)row[5], new LayerMask { value = 1 << layer });
            Engine.Set(match, (string)row[6], partner);
            // Only scripts with a non-public firsttogo field get it, set to their own tile.
            if (script.GetField("firsttogo", BindingFlags.Instance | BindingFlags.NonPublic) != null) Engine.Set(match, "firsttogo", tile);
        }

        GameObject spawner = Make("Spawner");
        // next grows only when a field is filled, so the prefabs are NewTile1, NewTile2 and on
        // without gaps, numbered in instantiator order and then field order.
        int next = 1;
        foreach (Component instantiator in new Component[] { spawner.AddComponent<TileInstantiator0>(), spawner.AddComponent<TilesInstantiator1>(), spawner.AddComponent<TileInstantiator2>() })
            foreach (string field in new[] { "prefabInstance", "prefabInstance1", "prefabInstance2" })
                if (instantiator.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic) != null)
                    Engine.Set(instantiator, field, Prefab("NewTile" + next++));
    }
}
