/*
 * Runs the whole program as tests, with no real engine: Phone reboots Program, sends console
 * output to a StringWriter and feeds command lines to Program.Run. Each Jobs test then checks the
 * printed lines, PlayerPrefs, or the components of objects found by name in the loaded level.
 * Engine, Input and PlayerPrefs are static and shared, so a test calls Phone.Start before Play,
 * Part or Place. Play continues the same run, and Start wipes it, saved ints included.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game as a user runs it: the levels as example/ builds them, from its typed commands.
/// </summary>
static class Phone
{
    // Taps play on Start; the lift is the run's first frame.
    public const string IntoRun = "down 400 240\nup 400 240";

    /// <summary>
    /// Replaced on each Start, so Play returns everything printed since the last reboot, not just
    /// its own commands.
    /// </summary>
    static StringWriter output;

    /// <summary>
    /// Starts the program afresh and plays the commands; gives what it printed.
    /// </summary>
    public static string Start(params string[] commands)
    {
        output = new StringWriter();
        // Redirected before Boot, so the "level Start" line is captured too.
        Console.SetOut(output);
        Program.Boot();
        return Play(commands);
    }

    /// <summary>
    /// Plays on where the last commands left off; gives all that was printed since the start.
    /// </summary>
    public static string Play(params string[] commands)
    {
        // One string may hold several lines, as IntoRun does. Joined with newlines, each becomes
        // one command.
        Program.Run(new StringReader(string.Join("\n", commands)));
        return output.ToString();
    }

    public static string Levels(string printed)
    {
        // Turns the printed "level X" lines into the order of loads, for example "Start RunLevel
        // End".
        return string.Join(" ", printed.Split('\n').Where(l => l.StartsWith("level ")).Select(l => l.Substring(6)));
    }

    public static T Part<T>(string name) where T : Component
    {
        // Finds the first object with that name in the loaded level. A name that isn't there
        // throws.
        return (T) GameObject.Find(name).GetComponent(typeof(T));
    }

    public static Transform Place(string name)
    {
        return GameObject.Find(name).transform;
    }
}

public class Jobs
{
    [Fact]
    public void StartButtonsLoadTheirLevels()
    {
        // Pixel 100,400 is world -6.25,3.33, which no button covers, so the game stays on Start.
        Assert.Equal("Start", Phone.Levels(Phone.Start("down 100 400", "up 100 400")));
        // Pixel 688,96 is world 6,-3, the InfoButton's centre.
        Assert.Equal("Start Info", Phone.Levels(Phone.Start("down 688 96")));
        Assert.Equal("Start RunLevel", Phone.Levels(Phone.Start("down 400 240")));
    }

    [Fact]
    public void MenuAndRestartButtonsLoadTheirLevels()
    {
        // Pixel 544,144 is world 3,-2, where the MenuButton sits on Info and End.
        Assert.Equal("Start Info Start", Phone.Levels(Phone.Start("down 688 96", "up 688 96", "down 544 144")));
        Assert.Equal("Start RunLevel End Start", Phone.Levels(Phone.Start(Phone.IntoRun, "hit Spike", "down 544 144")));
        // Pixel 256,144 is world -3,-2, the RestartButton.
        Assert.Equal("Start RunLevel End RunLevel", Phone.Levels(Phone.Start(Phone.IntoRun, "hit Spike", "down 256 144")));
    }

    [Fact]
    public void BannerShowsOnEndOnly()
    {
        // The hit loads End after its frame. One more frame, 0.02 s, runs End's scripts before the
        // banner is checked.
        Phone.Start(Phone.IntoRun, "hit Spike", "wait 0.02");
        Assert.True(GoogleMobileAdsPlugin.bannerShown);
        Phone.Play("down 544 144", "wait 0.02");
        Assert.False(GoogleMobileAdsPlugin.bannerShown);
    }

    [Fact]
    public void ClickLogsTheColliderUnderIt()
    {
        // A click at the screen centre lands on playbutton, at world 0,0.
        Assert.Contains("Clicked\nplaybutton\n", Phone.Start("click 400 240"));
    }

    [Fact]
    public void TypedTextShowsInTheTextBox()
    {
        // The second command carries two spaces, so its text is " there" and the box reads "hi
        // there".
        Assert.EndsWith("\nhi\nhi there\n", Phone.Start("type hi", "type  there"));
    }

    [Fact]
    public void TitleRunnerIsNotJumping()
    {
        Phone.Start();
        var animator = Phone.Part<Animator>("Player");
        animator.SetBool("jumping", true);
        // One frame runs the Player's scripts on Start after the flag was set by hand.
        Phone.Play("wait 0.02");
        Assert.False(animator.GetBool("jumping"));
    }

    [Fact]
    public void EachPassScoresSavesAndRespawnsTheSpikes()
    {
        // wait 2.4 is 120 frames.
        Assert.Contains("Score: 1\n", Phone.Start(Phone.IntoRun, "wait 2.4"));
        Assert.Equal(1, PlayerPrefs.GetInt("CurrentScore"));
        Assert.Equal(1, PlayerPrefs.GetInt("HighScore"));
        Phone.Play("wait 1.2");
        // Compared exactly as a float, with no tolerance.
        Assert.Equal(12.27584f, Phone.Place("Spike").position.x);
        Assert.Contains(Phone.Place("Spike").position.y, new[] { 5.5f, 5.7f, 6.2f, 6.6f, 6.9f, 7.5f });
        Assert.Contains("Score: 2\n", Phone.Play("wait 2.4"));
    }

    [Fact]
    public void TwentyPointsFadeToTheForest()
    {
        Assert.Contains("Fade Out", Phone.Start(Phone.IntoRun, "wait 74"));
        Assert.Equal("textureForest", Phone.Part<SpriteRenderer>("Cave Background 1").sprite.name);
        Assert.Equal("textureSpike2Forest", Phone.Part<SpriteRenderer>("Spike 2").sprite.name);
        var colliders = GameObject.Find("Spike").GetComponents<PolygonCollider2D>();
        Assert.False(colliders[0].enabled);
        Assert.True(colliders[1].enabled);
        Assert.True(Phone.Part<Animator>("Floor 1").GetBool("Forest"));
        Assert.True(GUI.color.a < 1);
    }

    [Fact]
    public void HoldAndLiftJumpsUntilLanded()
    {
        Phone.Start(Phone.IntoRun, "wait 1", "down 100 100", "wait 0.3", "up 100 100");
        // The down frame plus 15 wait frames make a 0.32 s hold. The stub's AddForce scales by
        // 0.02, so vertical velocity is (200 + 384) * 0.02 = 11.68, checked to 3 places.
        Assert.Equal((200 + 1200 * 0.32) * 0.02, Phone.Part<Rigidbody2D>("Player").velocity.y, 3);
        var animator = Phone.Part<Animator>("Player");
        Assert.True(animator.GetBool("jumping"));
        Phone.Play("hit Floor 1");
        Assert.False(animator.GetBool("jumping"));
    }

    [Fact]
    public void FastSideSwipeInMidAirDashes()
    {
        // The finger moves 200 pixels to the right over the down frame and 5 wait frames before
        // the lift.
        Phone.Start(Phone.IntoRun, "wait 1", "down 100 100", "up 100 100", "down 100 100", "wait 0.1", "up 300 100");
        // 450 scaled by the stub's 0.02 gives a horizontal velocity of 9.
        Assert.Equal(450 * 0.02, Phone.Part<Rigidbody2D>("Player").velocity.x, 3);
        var jump = Phone.Part<SwipeJump>("Player");
        Assert.True(jump.isCharging);
        Phone.Play("wait 2.1");
        Assert.False(jump.isCharging);
    }

    [Fact]
    public void JumpBarGrowsWhileDownAndRestsOnLift()
    {
        Phone.Start(Phone.IntoRun, "down 100 100", "wait 0.5");
        var bar = Phone.Place("JumpBar");
        Assert.True(bar.position.y > 1.5f);
        Phone.Play("up 100 100");
        // Back exactly to the place and scale Program.Build gave it.
        Assert.Equal(new Vector3(-7.633185f, 1.009911f, 1), bar.position);
        Assert.Equal(new Vector3(2, 2), bar.localScale);
    }

    [Fact]
    public void SpikesEndTheRun()
    {
        Assert.Equal("Start RunLevel End", Phone.Levels(Phone.Start(Phone.IntoRun, "hit Spike")));
        // rest keeps the space, so this hits the object named "Spike 2".
        Assert.Equal("Start RunLevel End", Phone.Levels(Phone.Start(Phone.IntoRun, "hit Spike 2")));
    }

    [Fact]
    public void PowerUpsBoostGiveALifeAndPark()
    {
        Phone.Start(Phone.IntoRun, "hit LightningPowerUp");
        Assert.Equal(4, Phone.Place("Player").localScale.x);
        Phone.Play("wait 3.6");
        Assert.Equal(40, Phone.Place("Spike").position.y);
        Assert.Equal(-40, Phone.Place("Spike 2").position.y);

        Assert.Contains("HeartTxt: +1 Life\n", Phone.Start(Phone.IntoRun, "hit HeartPowerUp"));
        Assert.True(Phone.Part<SwipeJump>("Player").extralife);
        Assert.EndsWith("HeartTxt: \n", Phone.Play("wait 1.6"));

        foreach (var powerUp in new[] { "LightningPowerUp", "HeartPowerUp", "CloudPowerUp" })
        {
            // Both power-ups are put back at the same place before each hit. Each of the three
            // kinds must send both to y -7.
            Phone.Place("LightningPowerUp").position = new Vector3(19.36227f, -2, 1);
            Phone.Place("HeartPowerUp").position = new Vector3(19.36227f, -2, 1);
            Phone.Play("hit " + powerUp);
            Assert.Equal(-7, Phone.Place("LightningPowerUp").position.y);
            Assert.Equal(-7, Phone.Place("HeartPowerUp").position.y);
        }
    }

    [Fact]
    public void EndShowsTheScoreAndABetterBest()
    {
        Assert.EndsWith("CurrentScore: 1\nHighScore: 1\n", Phone.Start(Phone.IntoRun, "wait 2.4", "hit Spike", "wait 0.02"));
        // The restart at pixel 256,144 begins a new run with the saved ints kept. wait 6.5 is 325
        // frames.
        Assert.EndsWith("CurrentScore: 2\nHighScore: 2\n", Phone.Play("down 256 144", "up 256 144", "wait 6.5", "hit Spike", "wait 0.02"));
    }
}
