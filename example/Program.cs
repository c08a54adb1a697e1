// The start: does the host's part (screen, scenes in build order, the first load), then plays the
// commands read from standard input, one a line, printing what the game prints.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

public static class Program
{
    public static void Main()
    {
        // The prefs file sits beside the executable, so saved values outlive a run; PlayerPrefs
        // reads it as soon as Start sets the path.
        Start(Path.Combine(AppContext.BaseDirectory, "playerprefs.txt"));
        for (string line; (line = Console.ReadLine()) != null;)
            Run(line);
    }

    public static void Start(string prefsFile)
    {
        // Reset comes first so that a second Start begins from an empty world rather than adding
        // the three scenes again.
        Host.Reset();
        PlayerPrefs.path = prefsFile;
        Screen.width = 720;
        Screen.height = 1280;
        Host.scenes.Add(("Intro", Scenes.Intro));
        Host.scenes.Add(("lvl", Scenes.Level));
        Host.scenes.Add(("Benchmark03", Scenes.Benchmark));
        // LoadScene only records the name; the scene is built at the end of this Frame, Awake runs
        // for its live objects then, and Start waits for the next frame.
        SceneManager.LoadScene(0);
        Host.Frame();
    }

    public static void Run(string line)
    {
        // Runs of spaces give no empty words; a blank line gives no words at all, which
        // FirstOrDefault turns into null.
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (w.FirstOrDefault())
            {
                case null:
                    break;
                case "down":
                case "drag":
                case "up":
                    Host.Finger(w[0], Number(w[1]), Number(w[2]));
                    break;
                case "key":
                    Host.Key(Enum.Parse<KeyCode>(w[1], true));
                    break;
                case "wait":
                    // Seconds become whole frames: wait 0.5 gives 0.5 × 60 = 30 frames, while half
                    // a frame or less, or a negative time, gives none.
                    for (int frames = (int)Math.Round(Number(w[1]) / Host.FrameTime); frames > 0; frames--)
                        Host.Frame();
                    break;
                case "hit":
                case "stay":
                case "enter":
                    // Both bodies get the callback in one frame, each with the other as argument;
                    // the lookup cannot miss, as only its three keys reach this case.
                    Host.Contact(Find(w[1]), Find(w[2]), ContactMessages[w[0]]);
                    break;
                case "put":
                    Find(w[1]).transform.position = new Vector3(Number(w[2]), Number(w[3]));
                    break;
                case "click":
                    GameObject button = Find(w[1]);
                    // The message goes out among the frame's events, after FixedUpdate and before
                    // Update.
                    Host.Frame(() => button.SendMessage(w[2]));
                    break;
                case "ad":
                    ShowResult result = Enum.Parse<ShowResult>(w[1], true);
                    Host.Frame(() => Console.Write(Advertisement.Close(result) ? "" : "no ad on show\n"));
                    break;
                case "load":
                    // As with the first load, the scene is swapped at the end of this frame; a
                    // name not in Host.scenes only logs an error.
                    SceneManager.LoadScene(w[1]);
                    Host.Frame();
                    break;
                case "show":
                    Show();
                    break;
                default:
                    Console.WriteLine("unknown command: " + line);
                    break;
            }
        }
        catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException)
        {
            // Bad numbers, unknown key or result names, unknown objects and missing words end
            // here; the loop then goes on with the next line.
            Console.WriteLine("cannot do '" + line + "': " + e.Message);
        }
    }

    /// <summary>
    /// "enter" is the trigger callback, so Host.Contact hands each side the other's Collider2D
    /// rather than a Collision2D.
    /// </summary>
    static readonly Dictionary<string, string> ContactMessages = new Dictionary<string, string>
    {
        ["hit"] = "OnCollisionEnter2D",
        ["stay"] = "OnCollisionStay2D",
        ["enter"] = "OnTriggerEnter2D"
    };

    /// <summary>
    /// Invariant culture, so "0.5" parses the same whatever the machine's decimal separator.
    /// </summary>
    static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    // The first active object of that name, or #id as show prints it.
    public static GameObject Find(string name) =>
        Host.Live.FirstOrDefault(o => o.name == name || "#" + o.id == name) ?? throw new ArgumentException("no object " + name);

    static void Show()
    {
        // Only live objects are listed, in creation order: prefabs and anything under an inactive
        // parent are left out.
        Console.WriteLine($"scene {Host.scene}, time scale {Time.timeScale}");
        foreach (GameObject o in Host.Live)
            Console.WriteLine($"#{o.id} {o.name} [{o.tag}] {o.transform.position}" + (o.transform.up == new Vector3(0, 1) ? "" : " up " + o.transform.up)
                + string.Concat(o.GetComponents<Component>().Select(Describe).Where(d => d != null).Select(d => "; " + d)));
        if (File.Exists(PlayerPrefs.path))
            Console.WriteLine("prefs: " + string.Join(", ", File.ReadAllLines(PlayerPrefs.path)));
    }

    /// <summary>
    /// The first matching case wins; a component with nothing to print (a Transform, an Animator
    /// without triggers, a silent AudioSource) gives null, which Show drops.
    /// </summary>
    static string Describe(Component c) => c switch
    {
        UnityEngine.UI.Text t => $"text \"{t.text}\"" + (t.enabled ? "" : " (hidden)"),
        TextMesh t => $"text \"{t.text}\" {t.color}",
        TMPro.TextMeshPro t => $"text \"{t.text}\" {t.color}",
        SpriteRenderer s => "colour " + s.color,
        UnityEngine.UI.Image i => $"image {i.sprite?.name} fill {i.fillAmount:F2}" + (i.enabled ? "" : " (hidden)"),
        UnityEngine.UI.Button b => b.enabled ? "button" : "button (disabled)",
        Animator a when a.triggers.Count > 0 => "triggers " + string.Join(", ", a.triggers),
        AudioSource a when a.isPlaying => "playing " + a.clip.name,
        Rigidbody2D r => "velocity " + r.velocity,
        _ => null
    };
}
