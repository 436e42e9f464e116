// Stand-in for the Unity engine: the components, input, time and physics that the scripts use. What
// Unity would draw or play is kept as plain values that a run can read back.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        /// <summary>
        /// The first enabled camera tagged "MainCamera", or null.
        /// </summary>
        public static Camera main => Engine.Find<Camera>().FirstOrDefault(c => c.enabled && c.tag == "MainCamera");
    }

    public class Animator : Behaviour
    {
        private readonly Dictionary<string, bool> _bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) => _bools[name] = value;

        public bool GetBool(string name) => _bools.TryGetValue(name, out bool value) && value;
    }

    /// <summary>
    /// A blank placeholder for a sound file, known by its name.
    /// </summary>
    public class AudioClip : Object
    {
        public AudioClip(string name)
        {
            this.name = name;
        }
    }

    /// <summary>
    /// Keeps every clip it was asked to play, in order, and whether its own clip plays.
    /// </summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        public bool loop;
        public readonly List<AudioClip> played = new List<AudioClip>();

        public bool isPlaying { get; private set; }

        public void Play()
        {
            played.Add(clip);
            isPlaying = true;
        }

        public void PlayOneShot(AudioClip clip) => played.Add(clip);

        public void Stop() => isPlaying = false;
    }

    public class Material
    {
        private readonly Dictionary<string, Color> _colors = new Dictionary<string, Color>();

        public void SetColor(string name, Color value) => _colors[name] = value;

        public Color GetColor(string name) => _colors[name];
    }

    public class Renderer : Component
    {
        public Material[] materials;
    }

    public class Light : Behaviour
    {
        public Color color = Color.white;
    }

    public class Canvas : Behaviour
    {
    }

    public class CanvasGroup : Component
    {
        public bool blocksRaycasts = true;
    }

    public class Collider : Component
    {
    }

    /// <summary>
    /// Moves its object freely, but stops on the floor, the plane y = 0, when a move would cross
    /// it from above.
    /// </summary>
    public class CharacterController : Collider
    {
        public bool isGrounded { get; private set; }

        public void Move(Vector3 motion)
        {
            Vector3 start = transform.position;
            Vector3 end = start + motion;
            isGrounded = start.y >= 0f && end.y <= 0f;
            if (isGrounded)
            {
                end.y = 0f;
            }
            transform.position = end;
        }
    }

    public struct RaycastHit
    {
        public Vector3 normal { get; internal set; }
        public float distance { get; internal set; }
    }

    public struct LayerMask
    {
        public int value;

        public static implicit operator int(LayerMask mask) => mask.value;
    }

    /// <summary>
    /// The floor, the plane y = 0, is all there is to hit, from above; the layer mask is not read.
    /// </summary>
    public static class Physics
    {
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            Vector3 ray = direction.normalized;
            if (origin.y < 0f || ray.y >= 0f)
            {
                return false;
            }
            hitInfo.normal = Vector3.up;
            hitInfo.distance = origin.y / -ray.y;
            return true;
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask)
        {
            return Raycast(origin, direction, out RaycastHit hit) && hit.distance <= maxDistance;
        }
    }

    public static class Debug
    {
        public static void DrawRay(Vector3 start, Vector3 dir, Color color)
        {
        }

        public static void DrawLine(Vector3 start, Vector3 end, Color color)
        {
        }
    }

    public enum KeyCode
    {
        A, D, E, P, S, W, Escape, UpArrow, DownArrow, LeftArrow, RightArrow, Mouse0
    }

    /// <summary>
    /// Reads what the host holds in this frame (Engine.Hold and Engine.MoveMouse).
    /// </summary>
    public static class Input
    {
        internal static HashSet<KeyCode> held = new HashSet<KeyCode>();
        internal static HashSet<KeyCode> before = new HashSet<KeyCode>();
        internal static Vector2 mouse;

        public static bool GetKey(KeyCode key) => held.Contains(key);

        /// <summary>
        /// By the key's name, as "escape".
        /// </summary>
        public static bool GetKey(string name) => GetKey(Enum.Parse<KeyCode>(name, true));

        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !before.Contains(key);

        public static bool GetMouseButton(int button) => GetKey(KeyCode.Mouse0 + button);

        public static bool GetMouseButtonDown(int button) => GetKeyDown(KeyCode.Mouse0 + button);

        public static float GetAxisRaw(string axisName)
        {
            return axisName == "Horizontal"
                ? Pair(KeyCode.D, KeyCode.RightArrow) - Pair(KeyCode.A, KeyCode.LeftArrow)
                : Pair(KeyCode.W, KeyCode.UpArrow) - Pair(KeyCode.S, KeyCode.DownArrow);
        }

        /// <summary>
        /// "Mouse X" and "Mouse Y": how far the mouse moved in this frame.
        /// </summary>
        public static float GetAxis(string axisName) => axisName == "Mouse X" ? mouse.x : mouse.y;

        private static float Pair(KeyCode key, KeyCode arrow) => GetKey(key) || GetKey(arrow) ? 1f : 0f;
    }

    public enum CursorLockMode
    {
        None, Locked
    }

    public static class Cursor
    {
        public static bool visible = true;
        public static CursorLockMode lockState;
    }

    public static class Application
    {
        public static bool quitAsked { get; private set; }

        public static void Quit() => quitAsked = true;
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1f;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max)
        {
        }
    }
}
