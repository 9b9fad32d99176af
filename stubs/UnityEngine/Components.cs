// Stand-in for the Unity engine's built-in components (UnityEngine): colliders and the physics
// contact they report, rigidbody, camera, audio, particles, line renderer, material and shader.
// Plain state, enough for the game scripts and the console start to run and read them.
using System;

namespace UnityEngine
{
    public class Collider : Component
    {
        bool _enabled = true;
        public bool isTrigger;

        public bool enabled
        {
            get { return _enabled; }
            set { _enabled = value; }
        }

        internal Vector3 WorldCenter(Vector3 center) { return transform.TransformPoint(center); }

        /// <summary>
        /// Overlap is tested in the x-y plane only, ignoring z for every shape, whereas Unity's
        /// physics works in three dimensions.
        /// </summary>
        internal static bool Overlap(Collider a, Collider b, out Vector3 point)
        {
            SphereCollider sa = a as SphereCollider, sb = b as SphereCollider;
            if (sa != null && sb != null)
            {
                Vector3 ca = sa.WorldCenter(sa.center), cb = sb.WorldCenter(sb.center);
                float ra = sa.WorldRadius, rb = sb.WorldRadius;
                Vector2 d = new Vector2(cb.x - ca.x, cb.y - ca.y);
                point = ca + (cb - ca) * (ra / Math.Max(ra + rb, 1e-5f));
                return d.magnitude < ra + rb;
            }
            if (sa != null || sb != null)
            {
                SphereCollider s = sa ?? sb;
                BoxCollider box = (BoxCollider)(sa != null ? b : a);
                Vector3 c = s.WorldCenter(s.center), min, max;
                box.WorldBounds(out min, out max);
                point = new Vector3(Mathf.Clamp(c.x, min.x, max.x), Mathf.Clamp(c.y, min.y, max.y), c.z);
                return new Vector2(point.x - c.x, point.y - c.y).magnitude < s.WorldRadius;
            }
            Vector3 minA, maxA, minB, maxB;
            ((BoxCollider)a).WorldBounds(out minA, out maxA);
            ((BoxCollider)b).WorldBounds(out minB, out maxB);
            point = (new Vector3(Math.Max(minA.x, minB.x), Math.Max(minA.y, minB.y), minA.z)
                + new Vector3(Math.Min(maxA.x, maxB.x), Math.Min(maxA.y, maxB.y), maxA.z)) * 0.5f;
            return minA.x < maxB.x && minB.x < maxA.x && minA.y < maxB.y && minB.y < maxA.y;
        }
    }

    /// <summary>A sphere; the engine stand-in tests overlap in the x-y plane.</summary>
    public class SphereCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;

        internal float WorldRadius
        {
            get
            {
                Vector3 s = transform.lossyScale;
                // The radius is scaled by the larger of the x and y scale only, whereas Unity
                // takes the largest absolute scale of all three axes.
                return radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y));
            }
        }
    }

    /// <summary>An axis-aligned box; the engine stand-in tests overlap in the x-y plane.</summary>
    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        public Vector3 extents
        {
            get { return size * 0.5f; }
            set { size = value * 2; }
        }

        internal void WorldBounds(out Vector3 min, out Vector3 max)
        {
            Vector3 c = WorldCenter(center), s = transform.lossyScale;
            Vector3 half = new Vector3(Math.Abs(extents.x * s.x), Math.Abs(extents.y * s.y), Math.Abs(extents.z * s.z));
            min = c - half;
            max = c + half;
        }
    }

    public class Rigidbody : Component
    {
    }

    public struct ContactPoint
    {
        public Vector3 point;
        public Collider otherCollider;
    }

    /// <summary>
    /// This stub carries only the contact list; Unity's Collision also gives the other collider,
    /// the gameObject, the rigidbody and the relative velocity.
    /// </summary>
    public class Collision
    {
        public ContactPoint[] contacts;

        internal Collision(Collider other, Vector3 point)
        {
            ContactPoint contact = new ContactPoint();
            contact.point = point;
            contact.otherCollider = other;
            contacts = new[] { contact };
        }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public Rect rect = new Rect(0, 0, 1, 1);

        /// <summary>The enabled camera tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                foreach (Camera c in Object.FindObjectsOfType(typeof(Camera)))
                {
                    if (c.enabled && c.gameObject.tag == "MainCamera") { return c; }
                }
                return null;
            }
        }

        public float GetScreenWidth() { return Screen.width; }
        public float GetScreenHeight() { return Screen.height; }

        /// <summary>Orthographic: the view spans orthographicSize above and below the centre.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            // This always projects orthographically, with no perspective case, whereas a Unity
            // camera uses perspective unless orthographic is set.
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float width = rect.width * Screen.width, height = rect.height * Screen.height;
            float aspect = width / height;
            return new Vector3(rect.x * Screen.width + (local.x / (orthographicSize * aspect) + 1) * 0.5f * width,
                               rect.y * Screen.height + (local.y / orthographicSize + 1) * 0.5f * height,
                               local.z);
        }
    }

    public class AudioClip : Object
    {
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            AudioClip clip = new AudioClip();
            clip.name = name;
            clip.length = (float)lengthSamples / frequency;
            return clip;
        }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    /// <summary>Silent: keeps the play state and the time, and stops a clip that does not loop at its end.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool playOnAwake = true;
        public bool ignoreListenerVolume;
        public float volume = 1;
        float _time;
        bool _paused;

        public bool isPlaying { get; private set; }

        public float time
        {
            get { return _time; }
            set { _time = clip == null ? 0 : Mathf.Clamp(value, 0, clip.length); }
        }

        /// <summary>Starts from the beginning, or resumes a paused clip.</summary>
        public void Play()
        {
            if (clip == null) { return; }
            if (!_paused) { _time = 0; }
            _paused = false;
            isPlaying = true;
        }

        public void Pause()
        {
            if (!isPlaying) { return; }
            isPlaying = false;
            _paused = true;
        }

        public void Stop()
        {
            isPlaying = false;
            _paused = false;
            _time = 0;
        }

        /// <summary>
        /// The body is empty, so nothing plays and no state changes, whereas Unity plays the clip
        /// once alongside the source's own sound.
        /// </summary>
        public void PlayOneShot(AudioClip oneShot)
        {
        }

        internal void Advance(float deltaTime)
        {
            if (!isPlaying) { return; }
            _time += deltaTime;
            if (_time >= clip.length)
            {
                if (loop && clip.length > 0) { _time %= clip.length; }
                else { Stop(); }
            }
        }
    }

    public class ParticleSystem : Component
    {
        public float emissionRate = 10;

        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void Pause() { isPlaying = false; }
    }

    public class LineRenderer : Component
    {
        public Material material;
        Vector3[] _positions = new Vector3[0];

        public int positionCount { get { return _positions.Length; } }

        /// <summary>
        /// Both bodies are empty, so colors and widths are dropped, whereas Unity's LineRenderer
        /// keeps them and draws with them.
        /// </summary>
        public void SetColors(Color start, Color end) { }
        public void SetWidth(float start, float end) { }
        public void SetVertexCount(int count) { Array.Resize(ref _positions, count); }
        public void SetPosition(int index, Vector3 position) { _positions[index] = position; }
    }

    public class Shader : Object
    {
        /// <summary>
        /// This always returns a new shader with the given name, whereas Unity returns null for a
        /// name it cannot find.
        /// </summary>
        public static Shader Find(string name)
        {
            Shader shader = new Shader();
            shader.name = name;
            return shader;
        }
    }

    public class Material : Object
    {
        public Shader shader;

        public Material(Shader shader) { this.shader = shader; }
    }
}
