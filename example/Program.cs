// The start: plays the part of the game's levels (scenes) and of the phone on the engine stand-in.
// One command a line on standard input, each taking effect in the next frame of 0.02 s:
// down X Y, up X Y, click X Y (pixels, 0,0 at the bottom left), type TEXT, hit NAME, wait S.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

public static class Program
{
    const float FrameTime = 0.02f;

    // The finger on the screen, if any.
    static Touch? finger;

    /// <summary>
    /// Boots into level 0, then reads commands until standard input ends, when ReadLine gives null.
    /// </summary>
    public static void Main()
    {
        Boot();
        Run(Console.In);
    }

    /// <summary>
    /// The phone's screen and the levels in build order; level 0 is loaded first.
    /// </summary>
    public static void Boot()
    {
        // Camera.ScreenToWorldPoint maps pixels through these sizes. Pixel 688,96 gives
        // ((688-400)/48, (96-240)/48) = 6,-3, the InfoButton's centre.
        Screen.width = 800;
        Screen.height = 480;
        // The finger is static, so it is cleared here. Otherwise a touch still held when an
        // earlier run stopped would carry into the rebooted game.
        finger = null;
        // Application.loadedLevel becomes a name's index in this array. Engine.Boot builds Start
        // at once, before any frame runs.
        Engine.Boot(new[] { "Start", "RunLevel", "End", "Info" }, Build);
    }

    public static void Run(TextReader input)
    {
        string line;
        while ((line = input.ReadLine()) != null)
        {
            // Splitting on single spaces keeps empty words for doubled spaces. So "down 1  2" has
            // four words and is not a point.
            string[] words = line.Split(' ');
            // rest keeps everything after the first space, inner and leading spaces included. So
            // "hit Floor 1" names Floor 1, and "type  there" types " there".
            string rest = line.Contains(' ') ? line.Substring(line.IndexOf(' ') + 1) : "";
            float x = 0, y = 0;
            // The invariant culture makes 0.5 parse with a dot on any machine. A point needs
            // exactly three words.
            bool point = words.Length == 3 && Number(words[1], out x) && Number(words[2], out y);
            // Every command except wait runs one frame, so the scripts see each down, up, click,
            // type or hit in the frame that follows it.
            int frames = 1;
            switch (words[0])
            {
                // A failed when guard falls through to default, so down, up or click without a
                // valid point prints unknown command.
                case "down" when point:
                    finger = new Touch { phase = TouchPhase.Began, position = new Vector2(x, y) };
                    break;
                case "up" when point:
                    finger = new Touch { phase = TouchPhase.Ended, position = new Vector2(x, y) };
                    break;
                case "click" when point:
                    Input.mouseButtonDown = true;
                    Input.mousePosition = new Vector3(x, y);
                    break;
                case "type" when rest != "":
                    Input.inputString = rest;
                    break;
                // Object's implicit bool is false for null, so hit needs both Player and the named
                // object in the loaded level. The contact is queued and delivered during the frame
                // run below.
                case "hit" when GameObject.Find("Player") && GameObject.Find(rest):
                    Engine.Contact(GameObject.Find("Player"), GameObject.Find(rest));
                    break;
                case "wait" when words.Length == 2 && Number(words[1], out x):
                    // Frames are rounded to the nearest whole frame: wait 2.4 gives 120 frames and
                    // wait 0.3 gives 15. Zero or a negative wait runs no frame at all.
                    frames = (int) Math.Round(x / FrameTime);
                    break;
                default:
                    Console.WriteLine("unknown command: " + line);
                    // continue skips the frame loop, so an unknown command does not advance time.
                    continue;
            }
            for (; frames > 0; frames--)
                Frame();
        }
    }

    static bool Number(string text, out float value)
    {
        return float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
    }

    static void Frame()
    {
        // The held finger is rebuilt into Input.touches each frame, so touchCount stays 1 from the
        // down until the frame of the lift.
        Input.touches = finger == null ? new Touch[0] : new[] { finger.Value };
        Engine.Frame(FrameTime);
        // Advanced after the frame: Began is seen in one frame only, then becomes Stationary at
        // the same place. An Ended touch is seen once, and then the finger is gone. No touch here
        // is ever Moved.
        if (finger?.phase == TouchPhase.Ended)
            finger = null;
        else if (finger != null)
            finger = new Touch { phase = TouchPhase.Stationary, position = finger.Value.position };
        // Click and typed text last for a single frame.
        Input.mouseButtonDown = false;
        Input.inputString = "";
    }

    /// <summary>
    /// The level's objects, named as the scripts look them up. The camera is orthographic at 0,0,
    /// 5 units half-height: 48 pixels a unit on the 800x480 screen.
    /// </summary>
    static void Build(string level)
    {
        // Callers see a level load through this printed line; Phone.Levels picks it out.
        Console.WriteLine("level " + level);
        // Every level gets the camera first, at 0,0, so Camera.main finds it and screen pixel
        // 400,240 is world 0,0.
        var camera = Make("Main Camera", 0, 0, typeof(Camera), typeof(Showads));
        switch (level)
        {
            case "Start":
                camera.AddComponent(typeof(TestStart));
                camera.AddComponent(typeof(PlayStart));
                // A button's box is centred on its position. playbutton covers pixels 352 to 448
                // across and 216 to 264 up.
                Button("playbutton", 0, 0, typeof(Play));
                Button("InfoButton", 6, -3, typeof(InfoButton));
                Make("Player", 0, 0, typeof(Animator), typeof(StayRunning));
                break;
            case "RunLevel":
                var fade = (Fade) camera.AddComponent(typeof(Fade));
                // Each piece of art is a blank object told apart only by its name, which tests
                // read back to see which set is shown.
                fade.fadeOutTexture = new Texture2D { name = "fadeOutTexture" };
                fade.textureCave = new Sprite { name = "textureCave" };
                fade.textureForest = new Sprite { name = "textureForest" };
                fade.textureSpike1Cave = new Sprite { name = "textureSpike1Cave" };
                fade.textureSpike2Cave = new Sprite { name = "textureSpike2Cave" };
                fade.textureSpike1Forest = new Sprite { name = "textureSpike1Forest" };
                fade.textureSpike2Forest = new Sprite { name = "textureSpike2Forest" };
                Make("Player", -4.5f, -2.351f, typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(Animator), typeof(SwipeJump));
                // Both spikes start with cave art.
                Spike("Spike", typeof(Spike1), fade.textureSpike1Cave);
                Spike("Spike 2", typeof(Spike2), fade.textureSpike2Cave);
                Make("LightningPowerUp", 0, 0, typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(LightningPowerUp));
                Make("HeartPowerUp", 0, 0, typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(HeartPowerUp));
                Make("CloudPowerUp", 0, 0, typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(CloudPowerUp));
                Make("Score", 0, 4, typeof(TextMesh));
                Make("HeartTxt", 0, 3, typeof(TextMesh));
                Show(Make("Cave Background 1", 0, 0, typeof(SpriteRenderer)), fade.textureCave);
                Make("Floor 1", 0, -4, typeof(Animator), typeof(BoxCollider2D));
                var bar = Make("JumpBar", 0, 0, typeof(JumpBar));
                // This is set after Make because Make puts z at 0. Here z is 1 and the scale 2.
                bar.transform.position = new Vector3(-7.633185f, 1.009911f, 1);
                bar.transform.localScale = new Vector2(2, 2);
                break;
            case "End":
                Make("CurrentScore", 0, 1, typeof(TextMesh), typeof(CurrentScore));
                Make("HighScore", 0, 0, typeof(TextMesh), typeof(HighScore));
                Button("RestartButton", -3, -2, typeof(RestartButton));
                Button("MenuButton", 3, -2, typeof(MenuButton));
                break;
            case "Info":
                Button("MenuButton", 3, -2, typeof(MenuButton));
                break;
        }
    }

    /// <summary>
    /// Components are added in the given order. GetComponent searches in that order, and the engine
    /// calls scripts in it each frame.
    /// </summary>
    static GameObject Make(string name, float x, float y, params Type[] parts)
    {
        var made = new GameObject(name);
        made.transform.position = new Vector3(x, y);
        foreach (var part in parts)
            made.AddComponent(part);
        return made;
    }

    static void Button(string name, float x, float y, Type script)
    {
        // The 2 by 1 unit box is 96 by 48 pixels. Physics2D.OverlapPoint looks only at box
        // colliders.
        var button = Make(name, x, y, typeof(BoxCollider2D), script);
        ((BoxCollider2D) button.GetComponent(typeof(BoxCollider2D))).size = new Vector2(2, 1);
    }

    /// <summary>
    /// Two trigger colliders: the cave's first and enabled, the forest's second and disabled.
    /// </summary>
    static void Spike(string name, Type script, Sprite cave)
    {
        // Giving the type twice makes two colliders. GetComponents returns them in this order, so
        // index 0 is the cave one and index 1 the forest one.
        var spike = Make(name, 0, 0, typeof(Rigidbody2D), typeof(SpriteRenderer), typeof(PolygonCollider2D), typeof(PolygonCollider2D), script);
        Show(spike, cave);
        var colliders = spike.GetComponents<PolygonCollider2D>();
        colliders[0].isTrigger = colliders[1].isTrigger = true;
        colliders[1].enabled = false;
    }

    /// <summary>
    /// The object must carry a SpriteRenderer. Without one, GetComponent gives null and the
    /// assignment throws.
    /// </summary>
    static void Show(GameObject shown, Sprite sprite)
    {
        ((SpriteRenderer) shown.GetComponent(typeof(SpriteRenderer))).sprite = sprite;
    }
}
