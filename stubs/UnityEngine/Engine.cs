// Stand-in for the Unity engine, not the engine itself: the host's side, which loads levels, sends the
// scripts their messages by name, runs flat physics and particles, and moves sounds on, one frame of a
// fixed 1/60 s at a time.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// Every frame moves time on by exactly 1/60 s, so Time.time is frame/60; Unity's frame
        /// time instead follows the real frame rate.
        /// </summary>
        internal const float FrameTime = 1 / 60f;
        const float ParticleLife = 3;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static string pending;
        static bool building;
        static HashSet<(BoxCollider, BoxCollider)> overlaps = new HashSet<(BoxCollider, BoxCollider)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        public static int frame { get; private set; }

        // Live objects, the first made first.
        public static IReadOnlyList<GameObject> Objects => objects;

        public static void Frame()
        {
            GUI.record.Clear();
            Input.Poll();
            if (pending != null) Load();
            foreach (var b in Live<MonoBehaviour>())
            {
                if (!b.started && b)
                {
                    b.started = true;
                    Send(b, "Start");
                }
            }
            // Behaviours made during this frame's Update get theirs from the next frame on.
            foreach (var b in Live<MonoBehaviour>().Where(b => b.started)) Send(b, "Update");
            // Trigger and particle messages go out here, after every Update; Unity runs its
            // physics step and sends them before Update.
            Physics();
            foreach (var b in Live<MonoBehaviour>().Where(b => b.started)) Send(b, "OnGUI");
            foreach (var source in Live<AudioSource>()) source.Advance(FrameTime);
            frame++;
        }

        // For the tests: destroys every object, kept or not, and sets the engine back.
        public static void Reset()
        {
            foreach (var g in objects.ToList()) Object.Destroy(g);
            pending = null;
            building = false;
            frame = 0;
            PlayerPrefs.values.Clear();
            Input.mousePosition = default;
            Input.leftButtonHeld = Input.wasHeld = false;
            GUI.record.Clear();
            overlaps.Clear();
        }

        static void Load()
        {
            var name = pending;
            pending = null;
            foreach (var g in objects.Where(g => !g.kept).ToList()) Object.Destroy(g);
            Application.loadedLevelName = name;
            building = true;
            Application.levels[name]();
            building = false;
            foreach (var g in objects.ToList()) Wake(g);
        }

        // Awake goes out when an object is made, or once its scene's builder has made every object.
        internal static void Wake(GameObject g)
        {
            if (building) return;
            foreach (var b in g.components.OfType<MonoBehaviour>().ToList())
            {
                if (!b.awoken && b && g.active)
                {
                    b.awoken = true;
                    Send(b, "Awake");
                }
            }
        }

        static List<T> Live<T>() => objects.Where(g => g.active).SelectMany(g => g.components.OfType<T>()).ToList();

        static void Send(MonoBehaviour b, string message)
        {
            if (!b || !b.gameObject.active) return;
            var key = (b.GetType(), message);
            if (!methods.TryGetValue(key, out var method))
                methods[key] = method = b.GetType().GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null);
            method?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, null, null);
        }

        static void SendAll(GameObject g, string message)
        {
            foreach (var b in g.components.OfType<MonoBehaviour>().ToList()) Send(b, message);
        }

        static void Physics()
        {
            var boxes = Live<BoxCollider>();
            var now = new HashSet<(BoxCollider, BoxCollider)>();
            foreach (var trigger in boxes.Where(b => b.isTrigger))
            {
                foreach (var other in boxes)
                {
                    // Only the trigger's own object is told, and no Rigidbody is needed; Unity
                    // sends trigger messages only when one of the pair has a Rigidbody.
                    if (other.gameObject != trigger.gameObject && trigger.Overlaps(other) && now.Add((trigger, other)) && !overlaps.Contains((trigger, other)))
                        SendAll(trigger.gameObject, "OnTriggerEnter");
                }
            }
            overlaps = now;
            var solid = boxes.Where(b => !b.isTrigger).ToList();
            foreach (var emitter in Live<ParticleEmitter>())
            {
                if (emitter.emit)
                {
                    var from = emitter.transform.position;
                    emitter.particles.Add(new Particle { x = from.x, y = from.y, vx = emitter.worldVelocity.x, vy = emitter.worldVelocity.y });
                }
                foreach (var p in emitter.particles.ToList())
                {
                    p.x += p.vx * FrameTime;
                    p.y += p.vy * FrameTime;
                    p.age += FrameTime;
                    var hit = solid.FirstOrDefault(b => b && b.Contains(p.x, p.y));
                    if (hit != null || p.age >= ParticleLife) emitter.particles.Remove(p);
                    if (hit != null) SendAll(hit.gameObject, "OnParticleCollision");
                }
            }
        }
    }
}
