// Stand-in for the Unity engine, not the engine itself: the objects, components and assets that the
// scripts in src/ use, with only the members that they, the example and the tests call. Nothing is
// drawn and nothing is heard; textures, clips and skins are named blank placeholders.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        static bool Alive(Object o) => !(o is null) && !o.destroyed;

        public static implicit operator bool(Object o) => Alive(o);

        // A destroyed object equals null, as in the engine.
        public static bool operator ==(Object a, Object b) => Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true;

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object o) => base.Equals(o);

        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// The object goes at once: it reads as null and leaves Engine.Objects within this call.
        /// Unity delays destruction until the current frame's update is over.
        /// </summary>
        public static void Destroy(Object o)
        {
            o.destroyed = true;
            if (o is GameObject g)
            {
                foreach (var c in g.components) c.destroyed = true;
                Engine.objects.Remove(g);
            }
            else if (o is Component c)
            {
                c.gameObject.components.Remove(c);
            }
        }

        public static void DontDestroyOnLoad(Object o) => ((o as GameObject) ?? ((Component)o).gameObject).kept = true;

        // Copies the object's name, tag and components with their public fields; a Renderer gets a
        // Material of its own. The clone is active and wakes at once.
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Only a GameObject can be cloned here, while Unity also takes a component, and the
            // rotation is ignored. Public fields are copied as they are, so a field pointing at
            // the original or its parts still points there in the clone; Unity remaps such
            // references to the clone.
            var source = (GameObject)original;
            var clone = new GameObject(source.name) { tag = source.tag };
            foreach (var c in source.components)
            {
                var copy = c is Transform ? clone.transform : clone.Add(c.GetType());
                foreach (var field in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                    field.SetValue(copy, field.GetValue(c));
                if (copy is Renderer r) r.material = new Material(r.material);
            }
            clone.transform.position = position;
            Engine.Wake(clone);
            return clone;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true, kept;

        public GameObject(string name)
        {
            this.name = name;
            transform = (Transform)Add(typeof(Transform));
            Engine.objects.Add(this);
        }

        public Transform transform { get; }

        public AudioSource audio => (AudioSource)GetComponent(typeof(AudioSource));

        public bool activeSelf => active;

        public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);

        public T AddComponent<T>() where T : Component
        {
            var c = (T)Add(typeof(T));
            Engine.Wake(this);
            return c;
        }

        internal Component Add(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public void SetActive(bool value)
        {
            active = value;
            Engine.Wake(this);
        }

        /// <summary>
        /// Any tag is accepted, and an unknown one gives null; Unity throws for a tag that is not
        /// defined.
        /// </summary>
        public static GameObject FindWithTag(string tag) => Engine.objects.FirstOrDefault(g => g.active && g.tag == tag);

        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(g => g.active && g.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public AudioSource audio => gameObject.audio;

        public Renderer renderer => (Renderer)GetComponent(typeof(Renderer));

        public Light light => (Light)GetComponent(typeof(Light));

        public ParticleEmitter particleEmitter => (ParticleEmitter)GetComponent(typeof(ParticleEmitter));

        public Component GetComponent(Type type) => gameObject.GetComponent(type);
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public static void print(object message) => Debug.Log(message);
    }

    // Nothing is parented, so localPosition is position.
    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Vector3 localPosition { get => position; set => position = value; }
    }

    public class AudioClip : Object
    {
        public float length;
    }

    // Plays nothing: it keeps the place in the clip, which the engine moves on each frame.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1, pitch = 1;
        public bool loop;
        float time;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            time = 0;
            isPlaying = clip;
        }

        internal void Advance(float seconds)
        {
            if (!isPlaying) return;
            time += seconds;
            if (time < clip.length) return;
            if (loop) time -= clip.length;
            else isPlaying = false;
        }
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
    }

    public class GUISkin : Object
    {
    }

    public class GUIStyle
    {
    }

    public class Material : Object
    {
        public Texture mainTexture;
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>(), scales = new Dictionary<string, Vector2>();

        public Material()
        {
        }

        public Material(Material source)
        {
            mainTexture = source.mainTexture;
            offsets = new Dictionary<string, Vector2>(source.offsets);
            scales = new Dictionary<string, Vector2>(source.scales);
        }

        public void SetTextureOffset(string property, Vector2 offset) => offsets[property] = offset;

        public void SetTextureScale(string property, Vector2 scale) => scales[property] = scale;

        public Vector2 GetTextureOffset(string property) => offsets.TryGetValue(property, out var offset) ? offset : default;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class Light : Behaviour
    {
        public float intensity = 1;
    }

    // Flat: its box is centred on the transform's position, size times localScale, in x and y.
    public class BoxCollider : Component
    {
        public Vector3 size = new Vector3(1, 1, 1);
        public bool isTrigger;

        float HalfWidth => Math.Abs(size.x * transform.localScale.x) / 2;

        float HalfHeight => Math.Abs(size.y * transform.localScale.y) / 2;

        internal bool Overlaps(BoxCollider other) =>
            Math.Abs(other.transform.position.x - transform.position.x) < HalfWidth + other.HalfWidth &&
            Math.Abs(other.transform.position.y - transform.position.y) < HalfHeight + other.HalfHeight;

        internal bool Contains(float x, float y) =>
            Math.Abs(x - transform.position.x) <= HalfWidth && Math.Abs(y - transform.position.y) <= HalfHeight;
    }

    public class ParticleEmitter : Component
    {
        public bool emit;
        public Vector3 worldVelocity;
        internal readonly List<Particle> particles = new List<Particle>();
    }

    internal class Particle
    {
        public float x, y, vx, vy, age;
    }
}
