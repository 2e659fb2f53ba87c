// One test for each job in shared/jobs.md, through the example's levels.
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Game's constructor resets the engine, seeds Random with 1 and registers the levels, so each test
/// starts empty and sees the same fires.
/// </summary>
public class Jobs : Game
{
    [Fact]
    public void SplashButtonLoadsTitleWithItsMusic()
    {
        Load("Splash");
        // Click spends two frames. The press frame's button asks for Title, and the request is
        // built at the start of the release frame, so Title is loaded when Click returns.
        Click(1200, 700);
        Assert.Equal("Title", Application.loadedLevelName);
        Assert.Equal("Music[0]", GameObject.FindWithTag("MusicManager").audio.clip.name);
        Assert.True(GameObject.FindWithTag("MusicManager").audio.isPlaying);
    }

    [Fact]
    public void TitleStartRingsTheBellAndStartsTheGameAndItsClock()
    {
        Load("Title");
        Click(676, 700);
        Assert.Equal("Main", Application.loadedLevelName);
        Assert.Equal("bellFX", GameObject.FindWithTag("SoundManager").audio.clip.name);
        var music = GameObject.FindWithTag("MusicManager").audio;
        Assert.True(music.isPlaying && music.clip.name == "Music[1]");
        Assert.True(Shown("Label \"00:00\" (86, 226"));
        // 120 frames of 1/60 s make 2 s, so the clock reads 00:02.
        Wait(120);
        Assert.True(Shown("Label \"00:02\" (86, 226"));
    }

    [Fact]
    public void CreditsOpenAndCloseOnTheTitleAndInTheGame()
    {
        Load("Title");
        Click(1046, 707);
        Assert.True(Shown("DrawTexture credits"));
        Click(875, 586);
        Assert.False(Shown("DrawTexture credits"));

        Load("Main");
        Wait(30);
        Click(261, 646);
        Assert.True(Manager.pause);
        Assert.True(Shown("DrawTexture credits"));
        // About 2 s pass paused here (120 frames plus the clicks' frames), which the manager
        // counts as 2.
        Wait(120);
        Click(879, 588);
        Assert.False(Manager.pause || Manager.credits);
        Assert.Equal(2, Manager.totalpausedtime);

        Click(255, 380); // paused first, credits opened from the side keep the pause's start
        Wait(120);
        Click(261, 646);
        Wait(120);
        // This pause spans two waits of 120 frames, about 4 s, which brings the total from 2 to 6.
        Click(879, 588);
        Assert.Equal(6, Manager.totalpausedtime);
    }

    [Fact]
    public void OptionsSlidersSaveAndSetTheVolumes()
    {
        Load("Title");
        Click(306, 700);
        Assert.True(Shown("DrawTexture panelPlain"));
        // A second at 1/60 s a frame lets any 1 s sound effect run out, so the next check sees the
        // sound manager silent.
        Wait(60);
        var sound = GameObject.FindWithTag("SoundManager").audio;
        Assert.False(sound.isPlaying);
        Input.leftButtonHeld = true;
        // With the button held over the sound slider, the stub slider returns the value under the
        // mouse, here 0.5. The value is saved and set as the volume in that same frame.
        Mouse(693.18f, 334);
        Engine.Frame();
        Assert.Equal(0.5f, PlayerPrefs.GetFloat("SoundVolume"), 3);
        Assert.Equal(0.5f, sound.volume, 3);
        Assert.True(sound.isPlaying && sound.clip.name == "bellFX");
        Mouse(595, 434);
        Engine.Frame();
        Assert.Equal(-0.1f, PlayerPrefs.GetFloat("MusicVolume"), 3);
        Assert.Equal(-0.1f, GameObject.FindWithTag("MusicManager").audio.volume, 3);
        // The button is let go for one frame first, since Input.Poll reports a press only when the
        // button was up in the frame before.
        Input.leftButtonHeld = false;
        Engine.Frame();
        Click(875, 586);
        Assert.False(Manager.opciones);

        Load("Main");
        Click(261, 701);
        Assert.True(Manager.pause && Shown("DrawTexture panelPlainClose"));
        Click(875, 586);
        Assert.False(Manager.pause || Manager.opciones);
    }

    [Fact]
    public void FiresSpawnEverySpawningRateFramesOutsideTheCentre()
    {
        Load("Main");
        while (Manager.timer2 < 99) Engine.Frame();
        Assert.Empty(Fires);
        Engine.Frame();
        Assert.Single(Fires);
        Wait(100);
        Assert.Equal(2, Fires.Length);
        Engine.Frame();
        Assert.All(Fires.Select(f => (fire)f.GetComponent(typeof(fire))), f => Assert.False(Mathf.Abs(f.theX) < 6 && Mathf.Abs(f.theY) < 6));
        // Setting timer2 to 2499 makes the next frame count 2500, and no fire spawns there.
        Manager.timer2 = 2499;
        Engine.Frame();
        Assert.Equal(2, Fires.Length);
    }

    [Fact]
    public void AFireAnimatesGrowsAndMakesOneCloneNearerTheOrigin()
    {
        var spawn = FirstFire();
        var first = spawn.gameObject;
        // A new fire starts at x scale 25 and has grown to 27 five frames later.
        Assert.Equal(25, first.transform.localScale.x);
        Wait(5);
        Assert.Equal(27, first.transform.localScale.x);
        // Counts the distinct texture offsets over 60 frames, which is how many animation tiles
        // the fire shows.
        var tiles = Enumerable.Range(0, 60).Select(_ =>
        {
            Engine.Frame();
            return spawn.renderer.material.GetTextureOffset("_MainTex").x;
        }).Distinct().Count();
        Assert.Equal(9, tiles);
        Wait(200);
        Assert.Equal(2, Fires.Length);
        var clone = Fires[1].transform.position;
        Assert.True(clone.x * clone.x + clone.y * clone.y < spawn.theX * spawn.theX + spawn.theY * spawn.theY);
        Wait(100);
        Assert.Equal(2, Fires.Length);
    }

    [Fact]
    public void TheHoseSpraysTowardTheMouseWhileTheButtonIsHeld()
    {
        Load("Main");
        var hose = Find<ParticleEmitter>();
        Mouse(983, 184);
        Input.leftButtonHeld = true;
        Engine.Frame();
        Assert.True(hose.emit);
        // This is Aim's formula run backward: x 983 = 683 + 100 + 20 × 10 and y 184 = 384 − 20 ×
        // 10, so the velocity is (10, 10).
        Assert.Equal(10, hose.worldVelocity.x);
        Assert.Equal(10, hose.worldVelocity.y);
        Input.leftButtonHeld = false;
        Engine.Frame();
        Assert.False(hose.emit);
        Click(255, 380);
        Assert.False(hose.emit);
    }

    [Fact]
    public void EachDropShrinksAFireUntilItGoesOutWithAPoofAndScores25()
    {
        var burning = FirstFire().gameObject;
        // Sprays one frame at a time while the fire object lives and records how its x scale
        // changed. TakeWhile stops once Destroy makes the object read as false.
        var steps = Enumerable.Range(0, 200).TakeWhile(_ => burning).Select(_ =>
        {
            var before = burning.transform.localScale.x;
            PutOut(1);
            return burning.transform.localScale.x - before;
        }).ToList();
        Assert.Contains(-2f, steps);
        Assert.All(steps, step => Assert.Contains(step, new[] { -2f, 0f, 2f }));
        Assert.Empty(Fires);
        Assert.Equal("poofFX", GameObject.FindWithTag("SoundManager").audio.clip.name);
        Assert.True(Shown("Label \"25\" (126, 148"));
        var poof = Find<poof>();
        var offset = poof.renderer.material.GetTextureOffset("_MainTex");
        Wait(5);
        Assert.NotEqual(offset, poof.renderer.material.GetTextureOffset("_MainTex"));
        Wait(60);
        Assert.False(poof.gameObject);
    }

    [Fact]
    public void TheFiremanFacesTheMouse()
    {
        Load("Main");
        var fireman = Find<bombero>();
        // 983, 384 is 300 px right of the screen's centre; 683, 100 is straight above it. These
        // give index 9 and index 0.
        Mouse(983, 384);
        Wait(2);
        Assert.Equal(9, fireman.index);
        Assert.Equal(0.5f, fireman.renderer.material.GetTextureOffset("_MainTex").x, 3);
        Assert.Equal(0f, fireman.renderer.material.GetTextureOffset("_MainTex").y, 3);
        Mouse(683, 100);
        Wait(2);
        Assert.Equal(0, fireman.index);
        Assert.Equal(0f, fireman.renderer.material.GetTextureOffset("_MainTex").x, 3);
        Assert.Equal(0.5f, fireman.renderer.material.GetTextureOffset("_MainTex").y, 3);
    }

    [Fact]
    public void AFireReachingTheFiremanEndsTheGameAndItsButtonStartsAgain()
    {
        Load("Main");
        for (var i = 0; i < 5000 && !Manager.gameover; i++) Engine.Frame();
        Assert.True(Manager.gameover && Manager.pause);
        Assert.Equal("sirenFX", GameObject.FindWithTag("SoundManager").audio.clip.name);
        Assert.True(Shown("DrawTexture panelGameOver"));
        var spawner = Find<play>().gameObject;
        // Nonzero values are set before the game-over button, so the checks below show that the
        // button resets them.
        Manager.score = 50;
        Manager.spawningrate = 95;
        Manager.totalpausedtime = 7;
        Click(680, 522);
        Assert.False(spawner);
        Assert.False(Manager.pause || Manager.gameover);
        Assert.Equal(0, Manager.score);
        Assert.Equal(100, Manager.spawningrate);
        Assert.Equal(0, Manager.timer);
        Assert.Equal(1, Manager.timer2); // reset to 0, then one frame counted
        Assert.Equal(0, Manager.totalpausedtime);
        Assert.Empty(Fires);
    }

    [Fact]
    public void PuttingOutEveryFireWinsTheLevelAndContinueSpawnsFaster()
    {
        Load("Main");
        Input.leftButtonHeld = true;
        // Holds the button and aims at the oldest fire each frame, for at most 3000 frames, until
        // the manager reports the level finished.
        for (var i = 0; i < 3000 && !Manager.finished; i++)
        {
            if (Fires.Length > 0) Aim(Fires[0].transform.position);
            Engine.Frame();
        }
        Input.leftButtonHeld = false;
        Engine.Frame();
        Assert.True(Manager.finished && Manager.pause);
        Assert.True(Manager.timer2 >= 2500);
        Assert.True(Shown("DrawTexture panelContinue"));
        // 24 fires at 25 points each, which matches one spawn per 100 frames of timer2 from 100 to
        // 2400.
        Assert.Equal(24 * 25, Manager.score);
        Click(680, 522);
        Assert.False(Manager.pause || Manager.finished);
        Assert.Equal(95, Manager.spawningrate);
        Assert.Equal(1, Manager.timer2); // set to 0, then one frame counted
        Assert.Equal(24 * 25, Manager.score);
    }

    [Fact]
    public void PauseStopsTheGameAndTheSameButtonResumesIt()
    {
        Load("Main");
        // 130 frames is past the first spawn, at timer2 100, so Fires[0] exists.
        Wait(130);
        var burning = Fires[0];
        var scale = burning.transform.localScale;
        Click(255, 380);
        Assert.True(Manager.pause);
        Assert.Equal("bellFX", GameObject.FindWithTag("SoundManager").audio.clip.name);
        Assert.Equal(0, Find<Light>().intensity);
        // The clock label is found by its rect; the same text still showing after 120 paused
        // frames proves the clock stood still.
        var clock = GUI.record.Single(line => line.EndsWith("(86, 226, 240, 75)"));
        Wait(120);
        Assert.Equal(scale, burning.transform.localScale);
        Assert.True(Shown(clock));
        Click(255, 380);
        Assert.False(Manager.pause);
        Assert.Equal(0.4f, Find<Light>().intensity);
        Assert.Equal(2, Manager.totalpausedtime);
        Assert.True(Shown(clock));
        Wait(5);
        Assert.NotEqual(scale, burning.transform.localScale);
    }

    [Fact]
    public void RestartAsksFirstThenSiRestartsAndNoResumes()
    {
        Load("Main");
        Wait(30);
        Click(255, 494);
        Assert.True(Manager.pause && Shown("Label \"Desea Reiniciar\"") && Shown("Label \"el Juego?\""));
        // The no button: the pause ends and the game carries on.
        Click(716, 411);
        Assert.False(Manager.pause || Manager.restart);
        var spawner = Find<play>().gameObject;
        Manager.score = 50;
        Click(255, 494);
        // The si button: Main is built again, so the old spawner is destroyed and the score is
        // back to 0.
        Click(646, 411);
        Assert.False(spawner);
        Assert.Equal("Main", Application.loadedLevelName);
        Assert.False(Manager.pause || Manager.restart);
        Assert.Equal(0, Manager.score);
    }

    [Fact]
    public void EachNewFireStartsTheLoopingFireSoundThatEndsWithTheLastFire()
    {
        FirstFire();
        var sound = GameObject.FindWithTag("FireSM").audio;
        Assert.Equal("fireFX", sound.clip.name);
        Assert.True(sound.isPlaying && sound.loop);
        PutOut(200);
        Assert.Empty(Fires);
        // One frame after the last fire, the fire sound no longer loops; its 1 s clip then ends
        // within the 60 frames waited.
        Engine.Frame();
        Assert.False(sound.loop);
        Wait(60);
        Assert.False(sound.isPlaying);
    }

    [Fact]
    public void OneOfEachManagerLivesThroughLevelLoads()
    {
        string[] tags = { "GameManager", "SoundManager", "MusicManager", "FireSM" };
        Load("Title");
        var first = tags.Select(GameObject.FindWithTag).ToArray();
        Assert.Equal(1, PlayerPrefs.GetInt("Progress"));
        // Progress is set to 3 before Main loads, to check that the load does not set it back.
        PlayerPrefs.SetInt("Progress", 3);
        Click(676, 700);
        Wait(1);
        Assert.All(tags, tag => Assert.Single(GameObject.FindGameObjectsWithTag(tag)));
        // The objects found by tag are the ones from Title, so the originals lived through the
        // load and any copies went.
        Assert.Equal(first, tags.Select(GameObject.FindWithTag).ToArray());
        Assert.Equal(3, PlayerPrefs.GetInt("Progress"));
    }
}
