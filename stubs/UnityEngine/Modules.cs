// Stand-in for the Unity engine (not Unity's code): physics, rendering, animation and font
// components, with only the members this project calls. Members marked "host side" let the
// example and the tests set up what Unity's assets and physics engine would.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Physics
    {
        static readonly bool[,] ignored = new bool[32, 32];

        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true) =>
            ignored[layer1, layer2] = ignored[layer2, layer1] = ignore;

        public static bool GetIgnoreLayerCollision(int layer1, int layer2) => ignored[layer1, layer2];
    }

    [System.Flags]
    public enum RigidbodyConstraints { None = 0, FreezePosition = 14, FreezeRotation = 112 }

    public enum ForceMode { Impulse = 1 }

    public class Rigidbody : Component
    {
        public float mass { get; set; } = 1;
        public Vector3 velocity { get; set; }
        public RigidbodyConstraints constraints { get; set; }

        // Impulse, the one mode here: applied at once and divided by mass.
        public void AddForce(Vector3 force, ForceMode mode) => velocity += force / mass;
    }

    public class Collider : Component { }

    public class BoxCollider : Collider { }

    public class Collision
    {
        // Host side: the physics engine reports a contact with this collider.
        public Collision(Collider collider) => this.collider = collider;

        public Collider collider { get; }
        public GameObject gameObject => collider.gameObject;
    }

    public class Rigidbody2D : Component
    {
        public bool isKinematic { get; set; }
    }

    public class Collider2D : Behaviour { }

    public class Material : Object
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

        // Host side: Unity makes materials from shaders and assets.
        public Material() { }

        public Material(Material source)
        {
            name = source.name;
            renderQueue = source.renderQueue;
            colors = new Dictionary<string, Color>(source.colors);
        }

        public int renderQueue { get; set; }

        public void SetColor(string name, Color value) => colors[name] = value;
        public Color GetColor(string name) => colors.TryGetValue(name, out var c) ? c : default;
    }

    public class Renderer : Component
    {
        Material[] slots = new Material[0];
        bool own;

        // Host side: the shared assets, copied on the first read of material or materials.
        public Material[] sharedMaterials
        {
            get => (Material[])slots.Clone();
            set { slots = (Material[])value.Clone(); own = false; }
        }

        public Material material => materials.FirstOrDefault();

        public Material[] materials
        {
            get
            {
                if (!own) slots = slots.Select(m => new Material(m) { name = m.name + " (Instance)" }).ToArray();
                own = true;
                return (Material[])slots.Clone();
            }
            set { slots = (Material[])value.Clone(); own = true; }
        }
    }

    public class SkinnedMeshRenderer : Renderer { }

    public class TrailRenderer : Renderer
    {
        readonly List<Vector3> points = new List<Vector3>();

        public int positionCount => points.Count;
        public void AddPosition(Vector3 position) => points.Add(position);
        public void Clear() => points.Clear();
    }

    public class ParticleSystem : Component
    {
        public float startDelay { get; set; }
    }

    public class AnimationClip : Object
    {
        // The setter is host side: Unity takes the length from the clip's curves.
        public float length { get; set; }
    }

    public class AnimationState
    {
        internal bool playing;

        public string name { get; internal set; }
        public float length { get; internal set; }
        public float speed { get; set; } = 1;

        public static implicit operator bool(AnimationState state) => state != null;
    }

    public class Animation : Behaviour, IEnumerable
    {
        readonly List<AnimationState> states = new List<AnimationState>();

        public AnimationState this[string name] => states.Find(s => s.name == name);

        public void AddClip(AnimationClip clip, string newName) =>
            states.Add(new AnimationState { name = newName, length = clip.length });

        // Plays the named state and stops the others.
        public bool Play(string animation)
        {
            var played = this[animation];
            foreach (var s in states) s.playing = ReferenceEquals(s, played);
            return played != null;
        }

        public bool IsPlaying(string name) => this[name]?.playing == true;

        public IEnumerator GetEnumerator() => states.GetEnumerator();
    }

    public class RuntimeAnimatorController : Object
    {
        // The setter is host side.
        public AnimationClip[] animationClips { get; set; } = new AnimationClip[0];
    }

    public class Animator : Behaviour
    {
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
    }

    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }

    public struct CharacterInfo
    {
        public int advance;
    }

    public class Font : Object
    {
        readonly HashSet<(char, int, FontStyle)> requested = new HashSet<(char, int, FontStyle)>();

        public void RequestCharactersInTexture(string characters, int size, FontStyle style)
        {
            foreach (char c in characters) requested.Add((c, size, style));
        }

        // A requested glyph advances half the size, a CJK one the full size; one not requested
        // gives false and 0.
        public bool GetCharacterInfo(char ch, out CharacterInfo info, int size, FontStyle style)
        {
            bool found = requested.Contains((ch, size, style));
            info = new CharacterInfo { advance = found ? (ch >= '\u2E80' ? size : (size + 1) / 2) : 0 };
            return found;
        }
    }
}
