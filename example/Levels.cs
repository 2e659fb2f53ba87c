// The level builders: in place of engine scenes, they make in code the objects that the scripts look
// up, attach and read, with blank placeholders for art and sound.
using UnityEngine;

public static class Levels
{
    /// <summary>
    /// Engine.Load calls the builder stored under the name given to Application.LoadLevel, on the
    /// next Engine.Frame; a name missing here makes that lookup throw.
    /// </summary>
    public static void Register()
    {
        Application.levels["Splash"] = BuildSplash;
        Application.levels["Title"] = BuildTitle;
        Application.levels["Main"] = BuildMain;
    }

    public static void BuildSplash()
    {
        // Splash makes no managers, so the first GameManager, SoundManager, MusicManager and
        // FireSM come with Title or Main.
        new GameObject("Splash").AddComponent<splash>().gSkin = Skin();
    }

    public static void BuildTitle()
    {
        // Engine.Load runs a builder with Awake held back and wakes every object only after it
        // returns, so the fields set below are in place before any script's Awake.
        Managers();
        var t = new GameObject("Title").AddComponent<title>();
        t.btns = Texture("btns");
        t.gSkin = Skin();
        t.panelPlain = Texture("panelPlain");
        t.credits = Texture("credits");
    }

    public static void BuildMain()
    {
        Managers();
        var hud = new GameObject("HUD");
        hud.AddComponent<Renderer>();
        var t = hud.AddComponent<timer>();
        t.panel = new[] { Texture("panel[0]"), Texture("panel[1]") };
        t.panelGameOver = Texture("panelGameOver");
        t.panelContinue = Texture("panelContinue");
        t.credits = Texture("credits");
        t.panelPlain = Texture("panelPlain");
        t.panelPlainClose = Texture("panelPlainClose");
        t.question = Texture("question");
        t.btns = Texture("btns");
        t.gSkin = Skin();
        hud.AddComponent<tiempo>().gSkin = Skin();

        var spawner = new GameObject("Spawner").AddComponent<play>();

        var fireman = new GameObject("Fireman");
        fireman.AddComponent<bombero>();
        fireman.AddComponent<Renderer>();
        var body = fireman.AddComponent<BoxCollider>();
        // As a trigger, this box gets OnTriggerEnter when another live box, such as a fire's,
        // first overlaps it. Hose particles stop only in non-trigger boxes, so they pass through
        // the fireman.
        body.size = new Vector3(2, 2, 1);
        body.isTrigger = true;

        var hose = new GameObject("Hose");
        hose.AddComponent<manguera>();
        hose.AddComponent<ParticleEmitter>();

        var lights = new GameObject("Lights");
        lights.AddComponent<Lights>();
        lights.AddComponent<Light>();

        var poofPrefab = new GameObject("poof");
        poofPrefab.AddComponent<poof>();
        poofPrefab.AddComponent<Renderer>();
        // While inactive, the prefab gets no Awake, Start or Update, and the tag searches miss it.
        // Its clones from Instantiate start active and wake at once.
        poofPrefab.SetActive(false);

        var firePrefab = new GameObject("fire") { tag = "Fire" };
        var f = firePrefab.AddComponent<fire>();
        // Instantiate copies this field as it is, so in every clone fire1 still refers to this
        // prefab.
        f.fire1 = firePrefab;
        f.Poof = poofPrefab;
        firePrefab.AddComponent<Renderer>();
        // This box is not a trigger, so hose particles that land inside it are removed and its
        // scripts get OnParticleCollision.
        firePrefab.AddComponent<BoxCollider>().size = new Vector3(0.04f, 0.02f, 1); // 1 by 1 at the fire's starting scale of 25 by 50
        firePrefab.SetActive(false);
        spawner.fire = firePrefab;
    }

    // The four managers; only the first of each survives, since their own Awake destroys a second one.
    static void Managers()
    {
        new GameObject("GameManager") { tag = "GameManager" }.AddComponent<GameManager>();

        var sound = new GameObject("SoundManager") { tag = "SoundManager" };
        sound.AddComponent<AudioSource>();
        var sm = sound.AddComponent<SoundManager>();
        // Each effect lasts 1 s and each music track 60 s. At 1/60 s a frame, a sound that does
        // not loop stops after 60 frames, and a track after 3600.
        sm.fireFX = Clip("fireFX", 1);
        sm.poofFX = Clip("poofFX", 1);
        sm.bellFX = Clip("bellFX", 1);
        sm.sirenFX = Clip("sirenFX", 1);

        var music = new GameObject("MusicManager") { tag = "MusicManager" };
        music.AddComponent<AudioSource>();
        music.AddComponent<MusicManager>().Music = new[] { Clip("Music[0]", 60), Clip("Music[1]", 60) };

        var fireSound = new GameObject("FireSM") { tag = "FireSM" };
        fireSound.AddComponent<AudioSource>();
        var fsm = fireSound.AddComponent<FireSM>();
        fsm.fireFX = Clip("fireFX", 1);
        fsm.poofFX = Clip("poofFX", 1);
        fsm.bellFX = Clip("bellFX", 1);
        fsm.sirenFX = Clip("sirenFX", 1);
    }

    /// <summary>
    /// Only the name is kept; it is what GUI.record and Program.Print show for the texture.
    /// </summary>
    static Texture2D Texture(string name) => new Texture2D { name = name };

    static GUISkin Skin() => new GUISkin { name = "gSkin" };

    static AudioClip Clip(string name, float seconds) => new AudioClip { name = name, length = seconds };
}
