// The rules that the jobs rest on, where a fault would hide, through the example's levels.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Checks the example's gameplay rules in xUnit, each test driving the scene through the Game base
/// and asserting on what results. Fire tests set a fire's coordinates or call the spawner, then
/// read positions from Fires. Input tests move the mouse or click at screen coordinates and advance
/// with Engine.Frame. Clock and volume tests set fields or PlayerPrefs directly, then check the
/// labels and sliders that Shown reports.
/// </summary>
public class Rules : Game
{
    /// <summary>
    /// Equal-size cases pin the branch choice. Precision 3 in Assert.Equal compares rounded to
    /// three decimals, so 1.667 can match.
    /// </summary>
    [Theory]
    [InlineData(8, 4, 6, 2)]
    [InlineData(-8, -4, -6, -2)]
    [InlineData(4, -4, 2, 0)] // equal magnitudes take the first branch
    [InlineData(3, -9, 1.667f, -7)]
    [InlineData(-3, 9, -1.667f, 7)]
    public void DuplicateMovesTheLargerCoordinateTwoTowardTheOrigin(float x, float y, float cloneX, float cloneY)
    {
        var burning = FirstFire();
        burning.theX = x;
        burning.theY = y;
        burning.Duplicate();
        // The clone is taken as the newest entry in Fires.
        var clone = Fires.Last().transform.position;
        Assert.Equal(cloneX, clone.x, 3);
        Assert.Equal(cloneY, clone.y, 3);
    }

    /// <summary>
    /// Rows come in pairs a couple of degrees apart, straddling a band edge, e.g. 14 gives 0 but 16
    /// gives 11.
    /// </summary>
    [Theory]
    [InlineData(14, 0)]
    [InlineData(16, 11)]
    [InlineData(-14, 0)]
    [InlineData(-16, 1)]
    [InlineData(104, 9)]
    [InlineData(106, 8)]
    [InlineData(164, 7)]
    [InlineData(179, 6)]
    [InlineData(-134, 4)]
    [InlineData(-166, 6)]
    public void TheFiremansFacingBandsMeetAtTheirEdges(double degrees, int index)
    {
        Load("Main");
        var fireman = Find<bombero>();
        // Resetting to -1 proves the frame itself set the index.
        fireman.index = -1;
        var angle = degrees * Math.PI / 180; // from straight up, clockwise
        // Puts the mouse 200 pixels from (683, 384) along the bearing, e.g. 90 degrees gives (883,
        // 384).
        Mouse(683 + 200 * (float)Math.Sin(angle), 384 - 200 * (float)Math.Cos(angle));
        Engine.Frame();
        Assert.Equal(index, fireman.index);
    }

    [Fact]
    public void NoFireSpawnsInsideTheCentreSquare()
    {
        Load("Main");
        var spawner = Find<play>();
        // 300 spawns make a stray fire in the excluded square likely to show.
        for (var i = 0; i < 300; i++) spawner.spawnFire();
        Assert.Equal(300, Fires.Length);
        Assert.All(Fires, f => Assert.False(Mathf.Abs(f.transform.position.x) < 6 && Mathf.Abs(f.transform.position.y) < 6));
        Assert.All(Fires, f => Assert.InRange(f.transform.position.y, -9.8f, 10.6f));
    }

    [Fact]
    public void TheClockShowsMinutesAndSecondsLessThePausedTime()
    {
        Load("Main");
        var clock = Find<tiempo>();
        // A start of -65 yields 01:05 and -6005 yields 100:05, so minutes run past two digits.
        clock.startTime = -65;
        Engine.Frame();
        Assert.True(Shown("Label \"01:05\""));
        clock.startTime = -6005;
        Engine.Frame();
        Assert.True(Shown("Label \"100:05\""));
        Manager.totalpausedtime = 65;
        Engine.Frame();
        Assert.True(Shown("Label \"99:00\""));
        // While paused the label keeps 99:00 though startTime changes.
        Manager.pause = true;
        clock.startTime = 0;
        Engine.Frame();
        Assert.True(Shown("Label \"99:00\""));
    }

    [Fact]
    public void SavedVolumesAreReadAtStartAndASavedZeroShowsAsOne()
    {
        // Both volumes are saved as zero before the title scene reads them.
        PlayerPrefs.SetFloat("SoundVolume", 0);
        PlayerPrefs.SetFloat("MusicVolume", 0);
        Load("Title");
        Engine.Frame();
        Assert.Equal(1, GameObject.FindWithTag("SoundManager").audio.volume);
        Assert.Equal(1, GameObject.FindWithTag("FireSM").audio.volume);
        Assert.Equal(0, GameObject.FindWithTag("MusicManager").audio.volume); // MusicManager keeps a saved 0
        Click(306, 700);
        Assert.True(Shown("HorizontalSlider 1.00 (595, 314") && Shown("HorizontalSlider 1.00 (595, 414"));
        Click(875, 586);

        Load("Main");
        PlayerPrefs.SetFloat("SoundVolume", 0);
        PlayerPrefs.SetFloat("MusicVolume", 0);
        Click(261, 701);
        Assert.True(Shown("HorizontalSlider 1.00 (595, 314") && Shown("HorizontalSlider 1.00 (595, 414"));
        Click(875, 586);
        // The fire sound takes the newly saved 0.3 by the frame after the first fire appears.
        PlayerPrefs.SetFloat("SoundVolume", 0.3f);
        while (Fires.Length == 0) Engine.Frame();
        Engine.Frame();
        Assert.Equal(0.3f, GameObject.FindWithTag("FireSM").audio.volume);
    }
}
