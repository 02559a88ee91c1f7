// Stand-in for UnityEngine's rendering, sound and camera components: plain devices that keep their values and draw nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object
    {
    }

    public class Material : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public enum TextureFormat { RGB24, RGBA32, ARGB32 }

    public class Texture2D : Object
    {
        public Texture2D(int width, int height, TextureFormat format, bool mipChain) { }
        /// <summary>
        /// Empty here, unlike Unity, where it copies screen pixels.
        /// </summary>
        public void ReadPixels(Rect source, int destX, int destY) { }
        public void Apply() { }
    }

    public class Renderer : Component
    {
        public Material material;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Light : Behaviour
    {
        public float spotAngle = 30, range = 10, intensity = 1;
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class AnimatorControllerParameter
    {
        public string name;
    }

    public class Animator : Behaviour
    {
        public string[] parameterNames = new string[0];
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { return bools.TryGetValue(name, out var v) && v; }

        public AnimatorControllerParameter[] parameters =>
            System.Array.ConvertAll(parameterNames, n => new AnimatorControllerParameter { name = n });
    }

    public class Animation : Behaviour
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1;
        public List<string> played = new List<string>();
        public bool isPlaying { get; private set; }

        public void Play()
        {
            // Stays true until Stop, unlike Unity, where it turns false when a non-looping clip
            // ends.
            isPlaying = clip != null;
            if (clip != null) played.Add(clip.name);
        }

        public void Stop() { isPlaying = false; }
        public void PlayOneShot(AudioClip c, float volumeScale = 1) { if (c != null) played.Add(c.name); }
    }

    public class Camera : Behaviour
    {
        public bool orthographic = true;
        public float orthographicSize = 5;

        public static Camera main =>
            EngineHost.SceneObjects().Find(go => go.tag == "MainCamera" && go.GetComponent<Camera>() is Camera c && c.enabled)?.GetComponent<Camera>();

        float HalfWidth => orthographicSize * Screen.width / Screen.height;

        /// <summary>
        /// Always orthographic and unrotated here; Unity projects in perspective when orthographic
        /// is false.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            var c = transform.position;
            return new Vector3(c.x + (p.x / Screen.width - 0.5f) * 2 * HalfWidth, c.y + (p.y / Screen.height - 0.5f) * 2 * orthographicSize, c.z + p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            var c = transform.position;
            return new Vector3(((p.x - c.x) / (2 * HalfWidth) + 0.5f) * Screen.width, ((p.y - c.y) / (2 * orthographicSize) + 0.5f) * Screen.height, p.z - c.z);
        }
    }
}
