/*
 * Runs the game headless under xUnit. Each scene is built with Program.Build and driven with the
 * same command lines the console host reads. Play resets the engine and the game's statics,
 * captures the console, builds, runs a first frame and applies its lines. Do applies further lines
 * to the running scene and returns the last screen. Assertions read the recorded GUI text, the
 * captured output, object positions and the game scripts' static fields.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Each test builds the scene as play/ builds it and drives it through play/'s typed commands.
public class JobTests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so each test captures only its own output from
    /// Debug.Log, print and OpenURL.
    /// </summary>
    readonly StringWriter console = new StringWriter();

    public JobTests()
    {
        // Relative file reads then look beside the test binaries;
        // MissingScoreFileIsSaidAndTheGameGoesOn moves to the temp folder so that the score read
        // fails.
        Directory.SetCurrentDirectory(AppContext.BaseDirectory);
    }

    string Play(params string[] lines)
    {
        Engine.Clear();
        // Time.timeScale and these statics outlive Engine.Clear, so each Play sets them back to
        // the values the game starts with before the new scene is built.
        Time.timeScale = 1;
        GameManager.start = GameManager.instruct = GameManager.info = GameManager.reser = false;
        GameManager.lose = GameManager.TapPressed = false;
        GameManager.playerScore = 0;
        setup.IsPaused = setup.GameOverFlag = false;
        setup.timer = 14;
        setup.Velocity = 0;
        bottomWall.HasHitPlatform = false;
        Console.SetOut(console);
        Program.Build();
        // The same first frame that Main runs, so every behaviour's Start has run before any
        // command.
        Engine.Frame();
        return Do(lines);
    }

    static string Do(params string[] lines)
    {
        foreach (var line in lines)
            Assert.True(Program.Do(line), line);
        return Program.ScreenText();
    }

    static Vector3 At(string name)
    {
        // Names are matched exactly, so platn never finds a platn(Clone).
        return Engine.objects.First(o => o.name == name).transform.position;
    }

    [Fact]
    public void StartMenuIsSizedFromTheScreenWidth()
    {
        Assert.Equal("screen: () (TAP!) [duet game] (START) (HOW TO) (INFO) (DONATE <3) (MUTE)", Play());
        Assert.Equal(100, Engine.objects.First(o => o.name == "GameManager").GetComponent<GameManager>().siza);
        Assert.False(Program.Do("jump"));
    }

    [Fact]
    public void EnterKeyAndStartButtonShowTheHud()
    {
        Assert.Contains("[Score=0] [V=", Play("key Space"));
        // GUI.Button draws before it checks the click, so the clicked frame still shows the menu;
        // wait 1 returns the next frame's screen.
        Assert.Contains("[Score=0] [V=", Play("click 500 450", "wait 1"));
    }

    [Theory]
    [InlineData("H", "550", "[1-control the circles /   with tapping")]
    [InlineData("I", "650", "[ this game was constructed and ")]
    public void HowToAndInfoScreensOpenAndLeave(string key, string buttonY, string text)
    {
        Assert.Contains(text, Play("key " + key));
        Assert.Contains("[duet game]", Do("key Escape"));
        Assert.Contains(text, Do("click 500 " + buttonY, "wait 1"));
        Assert.Contains("[duet game]", Do("click 50 1950", "wait 1"));
    }

    [Fact]
    public void MuteKeyAndButtonFlipTheCameraAudio()
    {
        Assert.EndsWith("(UNMUTE)", Play("key M"));
        Assert.True(Program.camera.audio.mute);
        Assert.EndsWith("(MUTE)", Do("click 500 770", "wait 1"));
        Assert.False(Program.camera.audio.mute);
    }

    [Fact]
    public void DonateOpensTheDonationAddress()
    {
        Play("click 500 980");
        // The OpenURL stub prints open followed by the address instead of opening it.
        Assert.Contains("open https://www.paypal.com/cgi-bin/webscr?cmd=_s-xclick&hosted_button_id=YOUR_BUTTON_ID", console.ToString());
    }

    [Fact]
    public void BannerIsHiddenOnlyWhileTheGameRuns()
    {
        Play("key Space", "key Escape", "wait 1");
        var banners = console.ToString().Split('\n').Where(l => l.StartsWith("banner"));
        // AdBanner prints one line per message it gets, so keeping the console lines that start
        // with banner gives the calls in order.
        Assert.Equal(new[] { "banner requested", "banner shown", "banner hidden", "banner shown" }, banners);
    }

    [Fact]
    public void KeysAndTouchesSpinThePlayerAndTheCirclesFollow()
    {
        Play("key Space", "key LeftArrow 60");
        var body = Program.player.rigidbody2D;
        Assert.Equal(300, body.angularVelocity);
        // Engine steps physics before Update, so the first of the 60 frames turns with
        // angularVelocity 0 and the other 59 turn 300/60 = 5 degrees each, giving 295.
        Assert.Equal(295, body.rotation, 2);
        var angle = 295 * Mathf.Deg2Rad;
        // The circles sit 3.9 units from the player at (0, -4), with circle2 mirrored through it.
        Assert.Equal(3.9f * Mathf.Cos(angle), At("circle1").x, 3);
        Assert.Equal(-4 + 3.9f * Mathf.Sin(angle), At("circle1").y, 3);
        Assert.Equal(-3.9f * Mathf.Cos(angle), At("circle2").x, 3);
        Do("key RightArrow");
        Assert.Equal(-300, body.angularVelocity);
        Do("wait 1");
        Assert.Equal(0, body.angularVelocity);
        // Touches are in screen pixels: x 100 is left of the centre at 575 and x 1000 is right of
        // it.
        Do("touch 100 1000");
        Assert.Equal(300, body.angularVelocity);
        Do("touch 1000 1000");
        Assert.Equal(-300, body.angularVelocity);
    }

    [Fact]
    public void SetupPlacesEdgesPlatformAndTopWallsAndReadsTheScores()
    {
        Play();
        // 5.75 = orthographicSize 10 × 1150 / 2000, the half-width of the view.
        Assert.Equal(5.75f, At("LeftEdge").x, 3);
        Assert.Equal(-5.75f, At("RightEdge").x, 3);
        Assert.Equal(-10, At("BottomEdge").y, 3);
        Assert.Equal(-10, At("BottomEdgePoint").y, 3);
        Assert.Equal(10.2f, At("platform").y, 2);
        Assert.Equal(4.75f, At("Thendl").x, 3);
        Assert.Equal(-4.75f, At("Thendp").x, 3);
        var rows = Engine.objects.Where(o => o.name.EndsWith("(Clone)")).Select(o => o.transform.position).ToList();
        Assert.Equal(45, rows.Count);
        Assert.Equal(40.5f, rows.Max(p => p.y), 3);
        Assert.Contains("\n0\n", console.ToString());
        Assert.Equal("0", setup.HighScore);
        for (var i = 0; i < 20; i++) // the side is random: each new scene draws again
        {
            Assert.InRange(Math.Abs(At("platform").x), 3, 4.75f);
            Play();
        }
    }

    [Fact]
    public void MissingScoreFileIsSaidAndTheGameGoesOn()
    {
        Directory.SetCurrentDirectory(Path.GetTempPath());
        Assert.Contains("[duet game]", Play());
        Assert.Contains("The file could not be read:", console.ToString());
    }

    [Fact]
    public void HiddenTapButtonSetsTapPressed()
    {
        // A click near the bottom-right corner, in GUI points with the origin top-left.
        Play("click 1050 1950");
        Assert.True(GameManager.TapPressed);
        Assert.Contains("True", console.ToString());
    }

    [Fact]
    public void PauseStopsTheWorldAndResumeGoesBack()
    {
        Assert.EndsWith("[Game paused] (RESUME) (HOW TO) (INFO) (Reset) (DONATE <3) (MUTE)", Play("key Space", "wait 30", "key Escape"));
        var y = At("platform").y;
        Do("wait 30");
        Assert.Equal(y, At("platform").y);
        Assert.Contains("[Score=0]", Do("click 500 450", "wait 1"));
    }

    [Fact]
    public void PlatformCrossingTheBottomScoresOnceAndSpawnsAGreyPlatform()
    {
        Assert.Contains("[Score=1]", Play("key Space", "wait 130"));
        Assert.Contains(" platn(Clone) -4.00, -5.00", Program.WorldText());
        Assert.True(At("platform").y > 5);
        Assert.True(setup.Velocity > 1);
        var box = Program.platform.GetComponent<BoxCollider2D>();
        var bottom = Engine.objects.First(o => o.name == "BottomEdge").GetComponent<bottomWall>();
        // Two enters straight after each other add only one point, as the next line checks.
        bottom.OnTriggerEnter2D(box);
        bottom.OnTriggerEnter2D(box);
        Assert.Contains("[Score=2]", Do("wait 1"));
    }

    [Fact]
    public void SlowPlatformCountsDownToGameOverUnlessItSpeedsUp()
    {
        Assert.Contains("[GAME OVER / in 14 sec", Play("key Space"));
        Assert.DoesNotContain("GAME OVER", Do("wait 10"));
        Assert.Equal(14, setup.timer);
        var grey = Engine.objects.First(o => o.name == "platn");
        // The grey clone sits at y 0 in the falling platform's path, and Engine zeroes a blocked
        // body's velocity, so the platform stalls and the countdown starts.
        UnityEngine.Object.Instantiate(grey, new Vector3(At("platform").x, 0, 0), Quaternion.identity);
        Assert.Contains("[GAME OVER / in ", Do("wait 120"));
        // 840 frames at 1/60 s each are the 14 seconds of the countdown.
        Assert.EndsWith("[GAME OVER] (Reset)", Do("wait 840"));
        Do("click 500 650", "wait 1");
        Assert.False(setup.GameOverFlag);
        Assert.Equal(14, setup.timer, 1);
    }

    [Fact]
    public void ResetKeyAndPauseResetPutTheGameBackAsAtTheStart()
    {
        Play("key Space", "wait 130");
        Assert.Contains("[Score=0]", Do("key R"));
        Assert.DoesNotContain("platn(Clone)", Program.WorldText());
        Assert.Equal(10.2f, At("platform").y, 2);
        Assert.Equal(0, Program.platform.rigidbody2D.velocity.magnitude);
        // Another 130 frames let the platform cross the bottom again for one point before pausing.
        Do("wait 130", "key Escape");
        Assert.Equal(1, GameManager.playerScore);
        Assert.Contains("[duet game]", Do("click 500 770", "wait 1"));
        Assert.Equal(0, GameManager.playerScore);
        Assert.DoesNotContain("platn(Clone)", Program.WorldText());
    }
}
