// Does the engine's part for the game: builds the scene, runs its frames at a fixed step, and feeds
// it the taps, drags and button presses read from standard input, one command a line.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public class Host
{
    /// <summary>
    /// Seconds added to Time.time each frame, so one second of waiting is 20 frames.
    /// </summary>
    public const float Step = 0.05f;

    public static void Main()
    {
        Host host = new Host();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine(host.Run(line));
        }
    }

    public Host()
    {
        // Scene is a static list shared by every Host, so without clearing, a second Host, as each
        // test builds, would still see the old objects in Find, Raycast and the frame loop.
        GameObject.Scene.Clear();
        Time.time = 0;
        Time.deltaTime = Step;
        Application.isPlaying = true;
        // The camera sits at z -10 with no collider; rays start at its z, so boxes at z 0 lie 9.5
        // units ahead.
        Camera.main = Make("Camera", 0, 0, 0, 0).AddComponent<Camera>();
        Camera.main.transform.position = new Vector3(0, 0, -10);

        GameObject character = Make("Zombie", 0, 400, 300, 0);
        character.AddComponent<Animator>();
        AnimSwitcher switcher = character.AddComponent<AnimSwitcher>();
        switcher.Anim = character.AddComponent<Animation>();
        switcher.CallingGO = character;
        Zombie zombie = character.AddComponent<Zombie>();

        Make("Music", 0, 0, 0, 0).AddComponent<AudioSource>().gameObject.AddComponent<MusicController>();
        GameObject bubble = Make("Bubble", 0, 400, 500, 0);
        bubble.AddComponent<TextMesh>();
        bubble.AddComponent<BubbleController>();
        bubble.SetActiveRecursively(false);

        // Layer 10 boxes of side 100; the itch box, for instance, covers x 350 to 450 and y 400 to
        // 500.
        Make("ItchActivator", 10, 400, 450, 100);
        Make("LeftSlapActivator", 10, 300, 300, 100);
        Make("RightSlapActivator", 10, 500, 300, 100);
        for (int i = 1; i <= 3; i++)
        {
            // Chests on layer 12 at x 200, 400 and 600, y 100; a tap at (400, 100) hits Chest2
            // only.
            Make("Chest" + i, 12, 200 * i, 100, 100).AddComponent<Animation>().clip = "open";
        }

        zombie.PlayButton = Make("PlayButton", 0, 100, 550, 0);
        zombie.StopButton = Make("StopButton", 0, 700, 550, 0);
        zombie.StopButton.SetActiveRecursively(false);

        GameObject sounds = Make("AudioController", 0, 0, 0, 0);
#pragma warning disable CS0612 // AudioController is obsolete, but still a component of the scene.
        AudioController audio = sounds.AddComponent<AudioController>();
#pragma warning restore CS0612
        audio.ASource = sounds.AddComponent<AudioSource>();
        audio.GameSounds.Add(Group("jokes", false, "Jokes/0", "Jokes/1"));
        audio.GameSounds.Add(Group("music", true, "Sounds/hiphop", "Sounds/breakdance"));

        // Every object gets Awake before any gets Start, so all static Instance fields are set
        // before a Start runs; the snapshot keeps objects added during a message from changing the
        // list being looped over.
        foreach (string message in new[] { "Awake", "Start" })
        {
            foreach (GameObject o in GameObject.Scene.ToArray())
            {
                o.SendMessage(message, SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    /// <summary>
    /// An object at pixel (x, y); with a size, a square box collider of that side.
    /// </summary>
    private static GameObject Make(string name, int layer, float x, float y, float size)
    {
        GameObject o = new GameObject(name) { layer = layer };
        o.transform.position = new Vector3(x, y, 0);
        if (size > 0)
        {
            // A scale z of 1 puts the box's front face at z -0.5, which Raycast measures from the
            // camera's z.
            o.transform.localScale = new Vector3(size, size, 1);
            o.AddComponent<BoxCollider>();
        }
        return o;
    }

    private static GameSound Group(string name, bool loop, params string[] clips)
    {
        GameSound group = new GameSound { Name = name, Loop = loop };
        // A missing file loads as null, and the cast keeps that null in the group.
        group.Sounds.AddRange(clips.Select(c => (AudioClip)Resources.Load(c)));
        return group;
    }

    public static GameObject Find(string name)
    {
        return GameObject.Scene.Find(o => o.name == name) ?? throw new ArgumentException("no object " + name);
    }

    /// <summary>
    /// Carries out one command and returns what the screen shows after it.
    /// </summary>
    public string Run(string line)
    {
        // Repeated spaces are dropped; an empty line has no first word and falls to the unknown
        // command case.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (words.FirstOrDefault())
            {
                // A tap is two frames at one pixel, down then up; a drag puts the up at words[3]
                // and words[4], with no frames between.
                case "tap":
                    Mouse(words, 1, true);
                    Mouse(words, 1, false);
                    break;
                case "drag":
                    Mouse(words, 1, true);
                    Mouse(words, 3, false);
                    break;
                case "send":
                    // The optional fourth word goes as a string argument, or null; a missing
                    // receiver is only logged.
                    Find(words[1]).SendMessage(words[2], words.ElementAtOrDefault(3), SendMessageOptions.RequireReceiver);
                    break;
                case "wait":
                    // Ending half a step early absorbs float drift: from 0, wait 1 gives end
                    // 0.975, so exactly 20 frames run even if the summed time lands just below 1.
                    for (float end = Time.time + Number(words[1]) - Step / 2; Time.time < end;)
                    {
                        Frame();
                    }
                    break;
                default:
                    return "unknown command: " + line;
            }
        }
        catch (Exception e)
        {
            // Reflection's Invoke wraps a receiver's exception, so the inner message is the one
            // shown.
            return "error: " + (e.InnerException ?? e).Message;
        }
        return Screen();
    }

    private static float Number(string word)
    {
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// One frame with the left button going down, or up, at the pixel given at words[at].
    /// </summary>
    private void Mouse(string[] words, int at, bool down)
    {
        Input.mousePosition = new Vector3(Number(words[at]), Number(words[at + 1]), 0);
        Input.buttonDown = down;
        Input.buttonUp = !down;
        Frame();
        // Clearing both flags after the frame keeps a press visible to one Update round only.
        Input.buttonDown = Input.buttonUp = false;
    }

    private void Frame()
    {
        // Time moves before the Updates, so each sees this frame's time.
        Time.time += Step;
        foreach (GameObject o in GameObject.Scene.ToArray())
        {
            if (o.activeSelf) o.SendMessage("Update", SendMessageOptions.DontRequireReceiver);
        }
    }

    public string Screen()
    {
        Zombie zombie = Zombie.Instance;
        AudioSource music = MusicController.Instance.Source;
        GameObject bubble = BubbleController.Instance.gameObject;
        // Order: time, raised animator bools, the playing legacy clip, the music clip and whether
        // it plays, the visible bubble text, the visible buttons; no clip or a hidden bubble shows
        // a dash.
        return string.Format(CultureInfo.InvariantCulture,
            "{0:0.00}s | animator: {1} | legacy: {2} | music: {3} {4} | bubble: {5} | shown: {6}",
            Time.time,
            string.Join(" ", zombie.animator.bools.Where(b => b.Value).Select(b => b.Key)),
            zombie.animation.isPlaying ? zombie.animation.playing : "-",
            music.clip == null ? "-" : music.clip.name,
            music.isPlaying ? "playing" : "stopped",
            bubble.activeSelf ? bubble.GetComponent<TextMesh>().text : "-",
            string.Join(" ", new[] { zombie.PlayButton, zombie.StopButton }.Where(b => b.activeSelf).Select(b => b.name)));
    }
}
