// The start: does the engine's part for the scripts of src/. It builds each level's objects as
// the level's scene would, runs a frame for each line read and turns its words into input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Example
{
    /// <summary>
    /// Name of the level last passed to Load; it is set before that level's objects are made, Show
    /// prints it first and the tests read it to tell which level is running.
    /// </summary>
    public static string level;

    public static void Main()
    {
        // The invariant culture makes Show write decimals with a point, as in 28.8, and makes
        // number words parse the same on any machine.
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        Load("menu");
        Console.WriteLine(Show());
        string line;
        // The loop ends at end of input or once Application.Quit has set quitting; the line that
        // quits still prints, as "quit", before this check stops the loop.
        while (!Application.quitting && (line = Console.ReadLine()) != null)
        {
            Play(line);
            Console.WriteLine(Show());
        }
    }

    // The old level's objects go, the new one's are made and wired, then started.
    public static void Load(string name)
    {
        // FindObjectsOfType returns an array, so Destroy can take objects out of the scene list
        // while this loop runs.
        foreach (var old in Object.FindObjectsOfType<GameObject>())
            Object.Destroy(old);
        // Clearing the request keeps Frame from loading the same level again next frame; a
        // LoadLevel made by a Start below stays set and loads at the end of the next frame.
        Application.levelToLoad = null;
        level = name;
        if (name == "menu")
        {
            var menu = Make("menu");
            menu.AddComponent<Animation>();
            menu.AddComponent<MainMenuScript>().highScoreText = Label("highscore");
        }
        else if (name == "game")
        {
            // The penguin starts at (0, 10) tagged Player and holds the level's only Rigidbody2D,
            // so Frame's gravity and Show's penguin figures apply to it alone.
            var penguin = Make("penguin", "Player", 0, 10);
            penguin.AddComponent<Rigidbody2D>();
            penguin.AddComponent<Collider2D>();
            penguin.AddComponent<Animation>();
            penguin.AddComponent<PlayerScript>();
            penguin.AddComponent<ScoreScript>().buttonText = Label("score");
            var camera = Make("main camera");
            camera.AddComponent<MoveCamera>().peg = penguin;
            camera.AddComponent<StageScript>();
            var back1 = Make("back1");
            // The two backdrop pieces start 28.8 apart, and each InfiniteScroll is handed the
            // other piece.
            var back2 = Make("back2", "Untagged", 28.8f);
            back1.AddComponent<InfiniteScroll>().back2 = back2;
            back2.AddComponent<InfiniteScroll>().back2 = back1;
            for (var i = 0; i < 3; i++)
            {
                // Set, base and pillar share x = 10, 30 and 50 for i = 0, 1 and 2; the index in
                // their names lets the tests find, say, pillar0.
                var x = 10 + 20 * i;
                var set = Make("set" + i, "set", x);
                set.AddComponent<Collider2D>();
                set.AddComponent<SetScript>();
                Make("base" + i, "base", x);
                var pillar = Make("pillar" + i, "Untagged", x);
                pillar.AddComponent<Animation>();
                pillar.AddComponent<AnimateScript>();
            }
            var water = Make("water", "water", 0, -10);
            water.AddComponent<Collider2D>();
            water.AddComponent<ScrollingScript>();
            // AddComponent returns the Animation, whose gameObject leads back to the fade object,
            // so gamefade lands beside it.
            Make("fade").AddComponent<Animation>().gameObject.AddComponent<gamefade>();
        }
        else if (name == "gameover")
        {
            var canvas = Make("canvas").AddComponent<GameoverCanvasScript>();
            canvas.headScoreText = Label("score");
            canvas.highScoreText = Label("best");
            canvas.highScoreText.gameObject.AddComponent<GameoverHighscore>();
            Make("fade").AddComponent<Animation>().gameObject.AddComponent<gameoverfade>();
        }
        // Start goes out only once the whole level exists, so a Start can find objects made after
        // its own.
        foreach (var made in Object.FindObjectsOfType<GameObject>())
            made.SendMessage("Start");
    }

    // Delivers the line's words, then runs one frame, or N frames for a number N.
    public static void Play(string line)
    {
        var frames = 1;
        // A number word replaces the count and the last one wins: "space 3" presses space and runs
        // three frames, but Frame clears the key after the first, so only that frame sees it.
        foreach (var word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
        {
            // Enum.Parse ignores case, so "space" gives KeyCode.Space; "touch" replaces any
            // touches with one that began, "hold" with one held still; a base takes a collision
            // while sets and water take a trigger; untagged pillars are found by their
            // AnimateScript; other non-number words are ignored.
            if (word == "space" || word == "escape")
                Input.keysDown.Add((KeyCode)Enum.Parse(typeof(KeyCode), word, true));
            else if (word == "touch" || word == "hold")
                Input.touches = new[] { new Touch { phase = word == "touch" ? TouchPhase.Began : TouchPhase.Stationary } };
            else if (word == "base" || word == "set" || word == "water")
                Meet(GameObject.FindGameObjectsWithTag(word), word != "base");
            else if (word == "pillar")
                Meet(Object.FindObjectsOfType<AnimateScript>().Select(p => p.gameObject), false);
            else if (word == "restart")
                Array.ForEach(Object.FindObjectsOfType<GameoverCanvasScript>(), c => c.restartfunc());
            else if (int.TryParse(word, out var count))
                frames = count;
        }
        // For "0" no frame runs, and the delivered input stays uncleared until the next frame.
        for (var i = 0; i < frames; i++)
            Frame();
    }

    // Update on every live object, then each body falls and moves; an asked-for level loads last.
    public static void Frame()
    {
        // The bool conversion skips an object that an earlier Update in this same loop destroyed.
        foreach (var live in Object.FindObjectsOfType<GameObject>())
            if (live)
                live.SendMessage("Update");
        foreach (var body in Object.FindObjectsOfType<Rigidbody2D>())
        {
            // Velocity changes first and the move uses the new value; at gravityScale 10 each
            // frame takes 9.81 × 10 × 0.02 = 1.962 off the vertical velocity.
            body.velocity.y -= 9.81f * body.gravityScale * Time.deltaTime;
            body.transform.Translate(new Vector3(body.velocity.x, body.velocity.y, 0) * Time.deltaTime);
        }
        // Clearing after the frame makes a press or touch last exactly one frame.
        Input.keysDown.Clear();
        Input.touches = new Touch[0];
        // The level loads only after every Update and move, so no loop of this frame runs over a
        // replaced scene.
        if (Application.levelToLoad != null)
            Load(Application.levelToLoad);
    }

    // The penguin meets the nearest of the others: both sides get the message, each given the other.
    private static void Meet(IEnumerable<GameObject> others, bool trigger)
    {
        var penguin = GameObject.Find("penguin");
        // Without a penguin, as in the menu and game-over levels, or without candidates, nothing
        // meets.
        if (!penguin || !others.Any())
            return;
        // Only horizontal distance counts, and OrderBy is stable, so on a tie the one found first
        // wins.
        var other = others.OrderBy(o => Math.Abs(o.transform.position.x - penguin.transform.position.x)).First();
        // For "base" both sides get OnCollisionEnter2D with a Collision2D naming the other; a
        // trigger passes the other's Collider2D instead, which is null when it has none.
        foreach (var (a, b) in new[] { (penguin, other), (other, penguin) })
            a.SendMessage(trigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D", trigger ? b.GetComponent<Collider2D>() : new Collision2D { gameObject = b });
    }

    // What a player would see: the level, its texts, the clips playing and where things are.
    public static string Show()
    {
        if (Application.quitting)
            return "quit";
        var parts = new List<string> { level };
        parts.AddRange(Object.FindObjectsOfType<Text>().Select(t => t.gameObject.name + " \"" + t.text + "\" at " + X(t.gameObject)));
        parts.AddRange(Object.FindObjectsOfType<Animation>().Where(a => a.playing != null).Select(a => a.gameObject.name + " plays " + a.playing));
        // In the menu and game-over levels no object has a body, so the penguin figures are left
        // out.
        var body = Object.FindObjectsOfType<Rigidbody2D>().FirstOrDefault();
        if (body)
            parts.Add($"penguin ({X(body.gameObject)}, {body.transform.position.y:0.##}) v ({body.velocity.x:0.##}, {body.velocity.y:0.##})");
        if (level == "game")
            parts.Add("camera " + X(GameObject.Find("main camera")) + ", water " + X(GameObject.Find("water")) + ", sets "
                + string.Join(" ", GameObject.FindGameObjectsWithTag("set").Select(X)) + ", backdrop "
                + string.Join(" ", Object.FindObjectsOfType<InfiniteScroll>().Select(s => X(s.gameObject))));
        return string.Join(" | ", parts);
    }

    private static GameObject Make(string name, string tag = "Untagged", float x = 0, float y = 0)
    {
        var made = new GameObject(name) { tag = tag };
        made.transform.position = new Vector3(x, y, 0);
        return made;
    }

    private static Text Label(string name)
    {
        return Make(name).AddComponent<Text>();
    }

    /// <summary>
    /// Up to two decimals without trailing zeros: 28.8 shows as "28.8", 10 as "10", 23.333 as
    /// "23.33".
    /// </summary>
    private static string X(GameObject shown)
    {
        return $"{shown.transform.position.x:0.##}";
    }
}
