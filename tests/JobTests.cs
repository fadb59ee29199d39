using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Each test builds the scene as play/ builds it and drives it through play/'s typed commands.
public class JobTests
{
    readonly StringWriter console = new StringWriter();

    public JobTests()
    {
        Directory.SetCurrentDirectory(AppContext.BaseDirectory);
    }

    string Play(params string[] lines)
    {
        Engine.Clear();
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
        Assert.Contains("[Score=0] [V=", Play("click 500 450", "wait 1"));
    }

    [Fact]
    public void HowToScreenOpensAndLeaves()
    {
        Assert.Contains("[1-control the circles /   with tapping", Play("key H"));
        Assert.Contains("[duet game]", Do("key Escape"));
        Assert.Contains("[1-control the circles", Do("click 500 550", "wait 1"));
        Assert.Contains("[duet game]", Do("click 50 1950", "wait 1"));
    }

    [Fact]
    public void InfoScreenOpensAndLeaves()
    {
        Assert.Contains("[ this game was constructed and ", Play("key I"));
        Assert.Contains("[duet game]", Do("key Escape"));
        Assert.Contains("[ this game was constructed", Do("click 500 650", "wait 1"));
        Assert.Contains("[duet game]", Do("click 50 1950", "wait 1"));
    }

    [Fact]
    public void MuteKeyAndButtonFlipTheCameraAudio()
    {
        Assert.EndsWith("(UNMUTE)", Play("key M"));
        Assert.True(Program.camera.audio.mute);
        Do("click 500 770");
        Assert.False(Program.camera.audio.mute);
    }

    [Fact]
    public void DonateOpensTheDonationAddress()
    {
        Play("click 500 980");
        Assert.Contains("open https://www.paypal.com/cgi-bin/webscr?cmd=_s-xclick&hosted_button_id=YOUR_BUTTON_ID", console.ToString());
    }

    [Fact]
    public void BannerIsHiddenOnlyWhileTheGameRuns()
    {
        Play("key Space", "key Escape", "wait 1");
        var banners = console.ToString().Split('\n').Where(l => l.StartsWith("banner"));
        Assert.Equal(new[] { "banner requested", "banner shown", "banner hidden", "banner shown" }, banners);
    }

    [Fact]
    public void KeysAndTouchesSpinThePlayerAndTheCirclesFollow()
    {
        Play("key Space", "key LeftArrow 60");
        var body = Program.player.rigidbody2D;
        Assert.Equal(300, body.angularVelocity);
        Assert.Equal(295, body.rotation, 2);
        var angle = 295 * Mathf.Deg2Rad;
        Assert.Equal(3.9f * Mathf.Cos(angle), At("circle1").x, 3);
        Assert.Equal(-4 + 3.9f * Mathf.Sin(angle), At("circle1").y, 3);
        Assert.Equal(-3.9f * Mathf.Cos(angle), At("circle2").x, 3);
        Do("key RightArrow");
        Assert.Equal(-300, body.angularVelocity);
        Do("wait 1");
        Assert.Equal(0, body.angularVelocity);
        Do("touch 100 1000");
        Assert.Equal(300, body.angularVelocity);
        Do("touch 1000 1000");
        Assert.Equal(-300, body.angularVelocity);
    }

    [Fact]
    public void SetupPlacesEdgesPlatformAndTopWallsAndReadsTheScores()
    {
        Play();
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
        Play("click 1050 1950");
        Assert.True(GameManager.TapPressed);
        Assert.Contains("True", console.ToString());
    }
}
