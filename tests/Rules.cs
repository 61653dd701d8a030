/*
 * Exercises the runner game through scripted touch, wait and collision steps fed to Phone, then
 * checks physics, animator, transform and text state. Phone.Start opens a script and Phone.Play
 * continues it, so steps in a later Play build on the state left by earlier ones; both return the
 * shown text that some tests match against.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class JumpRules
{
    /// <summary>
    /// Reads the Player body's vertical velocity, which the jump tests compare with expected launch
    /// speeds.
    /// </summary>
    static float Up()
    {
        return Phone.Part<Rigidbody2D>("Player").velocity.y;
    }

    [Fact]
    public void TouchEndingInTheRunsFirstHalfSecondDoesNotJump()
    {
        Phone.Start(Phone.IntoRun, "down 100 100", "up 100 100");
        Assert.Equal(0, Up());
        Assert.False(Phone.Part<Animator>("Player").GetBool("jumping"));
    }

    [Fact]
    public void NoSecondJumpInMidAir()
    {
        Phone.Start(Phone.IntoRun, "wait 1", "down 100 100", "up 100 100", "down 100 100", "up 100 100");
        // The second tap in mid-air leaves the first jump's 224 × 0.02 = 4.48, and after landing
        // on Floor 1 the test expects exactly double, 8.96.
        Assert.Equal(224 * 0.02, Up(), 3);
        Phone.Play("hit Floor 1", "down 100 100", "up 100 100");
        Assert.Equal(2 * 224 * 0.02, Up(), 3);
    }

    [Fact]
    public void HoldIsCappedAtEightTenths()
    {
        Phone.Start(Phone.IntoRun, "wait 1", "down 100 100", "wait 1.5", "up 100 100");
        // Holding 1.5 s must give the same speed as 0.8 s: (200 + 960) × 0.02 = 23.2.
        Assert.Equal((200 + 1200 * 0.8) * 0.02, Up(), 3);
    }

    [Fact]
    public void SlowOrShortSwipeJumpsWithoutDash()
    {
        Phone.Start(Phone.IntoRun, "wait 1", "down 100 100", "wait 0.3", "up 300 100");
        Assert.True(Up() > 0);
        // A 30-pixel swipe still has to beat the 0.32 s hold value, (200 + 384) × 0.02 = 11.68,
        // without adding horizontal speed.
        Phone.Play("hit Floor 1", "down 100 100", "up 130 100");
        Assert.True(Up() > (200 + 1200 * 0.32) * 0.02);
        Assert.Equal(0, Phone.Part<Rigidbody2D>("Player").velocity.x);
    }

    [Fact]
    public void JumpBarStopsAtThreePointTwo()
    {
        Phone.Start(Phone.IntoRun, "down 100 100", "wait 3");
        // After 3 s of holding, the bar's height must lie between 3.2 and 3.2375.
        Assert.InRange(Phone.Place("JumpBar").position.y, 3.2f, 3.2375f);
    }
}

public class SpikeRules
{
    [Fact]
    public void ExtraLifeTakesOneHitAndTheNextHitASecondLaterEndsTheRun()
    {
        // A spike 0.5 s after the first is absorbed too, keeping scene index 1 and spending the
        // extra life; one 1.1 s after the first ends the run.
        Phone.Start(Phone.IntoRun, "hit HeartPowerUp", "hit Spike", "wait 0.5", "hit Spike");
        Assert.Equal(1, Application.loadedLevel);
        Assert.False(Phone.Part<SwipeJump>("Player").extralife);
        Assert.EndsWith("level End\n", Phone.Play("wait 0.6", "hit Spike"));
    }

    [Fact]
    public void LightningIgnoresHitsAndEndsAfterFiveSeconds()
    {
        // Both hits fall inside the lightning window; 4 s more passes 5 s, after which the x scale
        // is back to 1 and a spike ends the run.
        Phone.Start(Phone.IntoRun, "hit LightningPowerUp", "hit Spike", "wait 1.1", "hit Spike 2");
        Assert.Equal(1, Application.loadedLevel);
        Phone.Play("wait 4");
        Assert.Equal(1, Phone.Place("Player").localScale.x);
        Assert.EndsWith("level End\n", Phone.Play("hit Spike"));
    }
}

public class RunRules
{
    [Fact]
    public void TextBoxStopsAtTwoHundredCharacters()
    {
        // 150 a's plus 100 b's are cut to 200 characters, and a further keystroke changes nothing.
        string shown = Phone.Start("type " + new string('a', 150), "type " + new string('b', 100));
        Assert.EndsWith("\n" + new string('a', 150) + new string('b', 50) + "\n", shown);
        Assert.Equal(shown, Phone.Play("type c"));
    }

    [Fact]
    public void ThemeGoesBackToCaveAtFortyPoints()
    {
        // Two fades in 146 s mean the theme switched away and back, after which the cave sprite,
        // enabled spike collider and non-forest floor are expected.
        Assert.Equal(2, Regex.Matches(Phone.Start(Phone.IntoRun, "wait 146"), "Fade Out").Count);
        Assert.Equal("textureCave", Phone.Part<SpriteRenderer>("Cave Background 1").sprite.name);
        Assert.True(GameObject.Find("Spike 2").GetComponents<PolygonCollider2D>()[0].enabled);
        Assert.False(Phone.Part<Animator>("Floor 1").GetBool("Forest"));
    }

    [Fact]
    public void EachPowerUpComesAtMostOnceInTwentyPoints()
    {
        Phone.Start(Phone.IntoRun, "wait 0.1");
        var spikes = Phone.Part<Spike2>("Spike 2");
        int lightning = 0, heart = 0;
        // A power-up at y = -2 counts as spawned; despawning clears it before the next roll, and
        // 1000 rolls must yield exactly one of each.
        for (int i = 0; i < 1000; i++)
        {
            spikes.powerupchance();
            lightning += Phone.Place("LightningPowerUp").position.y == -2 ? 1 : 0;
            heart += Phone.Place("HeartPowerUp").position.y == -2 ? 1 : 0;
            spikes.despawnpowerups();
        }
        Assert.Equal(1, lightning);
        Assert.Equal(1, heart);
    }
}
