// Stand-in for the Unity engine's animation, audio and rendering components. Nothing is drawn or
// played: each keeps the state the scripts set so the host can show it.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Component
    {
        Dictionary<string, bool> bools;

        /// <summary>
        /// The state last asked for by Play.
        /// </summary>
        public string state { get; private set; }

        public IReadOnlyDictionary<string, bool> parameters => bools ?? new Dictionary<string, bool>();

        public void Play(string stateName)
        {
            state = stateName;
        }

        public void SetBool(string name, bool value)
        {
            // Made on first use, so copies of a prefab never share the original's table.
            bools = bools ?? new Dictionary<string, bool>();
            bools[name] = value;
        }

        public bool GetBool(string name)
        {
            return bools != null && bools.TryGetValue(name, out bool value) && value;
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public float pitch { get; set; } = 1;
        public float volume { get; set; } = 1;
        public bool mute { get; set; }

        public void PlayOneShot(AudioClip clip)
        {
        }
    }

    public static class AudioListener
    {
        public static bool pause { get; set; }
        public static float volume { get; set; } = 1;
    }

    public class Material
    {
        public Vector2 mainTextureOffset { get; set; }
    }

    public class Renderer : Component
    {
        Material shared;

        public Material material => shared = shared ?? new Material();
    }

    public class TrailRenderer : Renderer
    {
    }

    /// <summary>
    /// A blank image known by its name.
    /// </summary>
    public class Sprite : Object
    {
    }

    public class CanvasGroup : Component
    {
        public float alpha { get; set; } = 1;
        public bool interactable { get; set; } = true;
        public bool blocksRaycasts { get; set; } = true;
    }
}
