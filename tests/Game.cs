// Plays the example's levels the way a player does: mouse moves and clicks at pixels from the top left
// of the screen, as the GUI rects count them.
using System.Linq;
using UnityEngine;

// The engine stand-in's state is static, so the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public abstract class Game
{
    protected Game()
    {
        Engine.Reset();
        UnityEngine.Random.seed = 1;
        Levels.Register();
    }

    protected static GameManager Manager => Find<GameManager>("GameManager");

    protected static GameObject[] Fires => GameObject.FindGameObjectsWithTag("Fire");

    protected static T Find<T>(string tag) where T : Component => (T)GameObject.FindWithTag(tag).GetComponent(typeof(T));

    protected static T Find<T>() where T : Component =>
        Engine.Objects.Where(g => g.activeSelf).Select(g => (T)g.GetComponent(typeof(T))).First(c => c != null);

    protected static void Load(string level)
    {
        Application.LoadLevel(level);
        Engine.Frame();
    }

    protected static void Wait(int frames)
    {
        for (var i = 0; i < frames; i++) Engine.Frame();
    }

    protected static void Mouse(float x, float y) => Input.mousePosition = new Vector3(x, Screen.height - y, 0);

    // Presses in one frame and releases in the next.
    protected static void Click(float x, float y)
    {
        Mouse(x, y);
        Input.leftButtonHeld = true;
        Engine.Frame();
        Input.leftButtonHeld = false;
        Engine.Frame();
    }

    // The hose sprays from 100 px right of the centre at a twentieth of the mouse offset: this mouse
    // sends the water to a world point in one second.
    protected static void Aim(Vector3 at) => Mouse(Screen.width / 2 + 100 + 20 * at.x, Screen.height / 2 - 20 * at.y);

    // Loads Main and runs it until the first fire has spawned and started; no other fire spawns after it.
    protected static fire FirstFire()
    {
        Load("Main");
        while (Fires.Length == 0) Engine.Frame();
        Manager.spawningrate = 100000;
        Engine.Frame();
        return (fire)Fires[0].GetComponent(typeof(fire));
    }

    // Holds the button with the hose on the first fire, frame by frame, while a fire is left.
    protected static void PutOut(int mostFrames)
    {
        Input.leftButtonHeld = true;
        for (var i = 0; i < mostFrames && Fires.Length > 0; i++)
        {
            Aim(Fires[0].transform.position);
            Engine.Frame();
        }
    }

    protected static bool Shown(string call) => GUI.record.Any(line => line.StartsWith(call));
}
